// Stand-in of the XNA 3.1 API (EffectParameter, EffectAnnotation and their collections).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A value of an effect; it keeps the last value set on it.
    /// </summary>
    public sealed class EffectParameter
    {
        private object value;

        /// <summary>
        /// A parameter declared as &lt;Parameter Name=".." Semantic=".." Class="Vector" Type="Single"
        /// Columns="4" Elements=".."&gt; (Semantic, Columns and Elements optional), holding
        /// &lt;Annotation&gt; elements; its elements are declared alike, without elements of their own.
        /// </summary>
        internal EffectParameter(XElement declaration, bool withElements)
        {
            this.Name = (string)declaration.Attribute("Name");
            this.Semantic = (string)declaration.Attribute("Semantic");
            this.ParameterClass = (EffectParameterClass)Enum.Parse(typeof(EffectParameterClass), (string)declaration.Attribute("Class"));
            this.ParameterType = (EffectParameterType)Enum.Parse(typeof(EffectParameterType), (string)declaration.Attribute("Type"));
            this.ColumnCount = (int?)declaration.Attribute("Columns") ?? 1;
            this.Annotations = new EffectAnnotationCollection(declaration);
            int elements = withElements ? ((int?)declaration.Attribute("Elements") ?? 0) : 0;
            this.Elements = new EffectParameterCollection(Enumerable.Range(0, elements).Select(i => new EffectParameter(declaration, false)).ToArray());
        }

        public string Name { get; private set; }
        public string Semantic { get; private set; }
        public EffectParameterClass ParameterClass { get; private set; }
        public EffectParameterType ParameterType { get; private set; }
        public int ColumnCount { get; private set; }
        public EffectAnnotationCollection Annotations { get; private set; }
        public EffectParameterCollection Elements { get; private set; }

        public void SetValue(bool value) { this.value = value; }
        public void SetValue(int value) { this.value = value; }
        public void SetValue(float value) { this.value = value; }
        public void SetValue(string value) { this.value = value; }
        public void SetValue(Vector2 value) { this.value = value; }
        public void SetValue(Vector3 value) { this.value = value; }
        public void SetValue(Vector4 value) { this.value = value; }
        public void SetValue(Matrix value) { this.value = value; }
        public void SetValue(Matrix[] value) { this.value = value; }
        public void SetValue(Texture value) { this.value = value; }

        public bool GetValueBoolean() { return this.Get<bool>(); }
        public int GetValueInt32() { return this.Get<int>(); }
        public float GetValueSingle() { return this.Get<float>(); }
        public string GetValueString() { return this.Get<string>(); }
        public Vector2 GetValueVector2() { return this.Get<Vector2>(); }
        public Vector3 GetValueVector3() { return this.Get<Vector3>(); }
        public Vector4 GetValueVector4() { return this.Get<Vector4>(); }
        public Matrix GetValueMatrix() { return this.Get<Matrix>(); }
        public Texture2D GetValueTexture2D() { return this.Get<Texture2D>(); }
        public Texture3D GetValueTexture3D() { return this.Get<Texture3D>(); }
        public TextureCube GetValueTextureCube() { return this.Get<TextureCube>(); }

        public Matrix[] GetValueMatrixArray(int count)
        {
            Matrix[] result = new Matrix[count];
            Matrix[] stored = this.value as Matrix[];
            if (stored != null)
                Array.Copy(stored, result, Math.Min(count, stored.Length));
            return result;
        }

        private T Get<T>()
        {
            return this.value is T ? (T)this.value : default(T);
        }
    }

    /// <summary>
    /// A named value attached to an effect, technique, pass or parameter.
    /// </summary>
    public sealed class EffectAnnotation
    {
        private object value;

        /// <summary>
        /// An annotation declared as &lt;Annotation Name=".." String=".." /&gt;, or with a Float, Int,
        /// Bool or Vector2 ("x y") value instead of the String.
        /// </summary>
        internal EffectAnnotation(XElement declaration)
        {
            this.Name = (string)declaration.Attribute("Name");
            XAttribute value = declaration.Attributes().First(a => a.Name != "Name");
            switch (value.Name.LocalName)
            {
                case "Float": this.value = (float)value; break;
                case "Int": this.value = (int)value; break;
                case "Bool": this.value = (bool)value; break;
                case "Vector2":
                    float[] v = value.Value.Split(' ').Select(XmlConvert.ToSingle).ToArray();
                    this.value = new Vector2(v[0], v[1]);
                    break;
                default: this.value = value.Value; break;
            }
        }

        public string Name { get; private set; }

        public string GetValueString()
        {
            return this.value as string;
        }

        public Vector2 GetValueVector2()
        {
            return this.value is Vector2 ? (Vector2)this.value : Vector2.Zero;
        }
    }

    public sealed class EffectParameterCollection : ReadOnlyCollection<EffectParameter>
    {
        internal EffectParameterCollection(IList<EffectParameter> items) : base(items) { }

        /// <summary>
        /// The parameter of that name, or null when the effect has none.
        /// </summary>
        public EffectParameter this[string name]
        {
            get { return this.FirstOrDefault(item => item.Name == name); }
        }
    }

    public sealed class EffectAnnotationCollection : ReadOnlyCollection<EffectAnnotation>
    {
        internal EffectAnnotationCollection(IList<EffectAnnotation> items) : base(items) { }

        /// <summary>
        /// The &lt;Annotation&gt; elements of a declared technique, pass or parameter.
        /// </summary>
        internal EffectAnnotationCollection(XElement owner)
            : this(owner.Elements("Annotation").Select(a => new EffectAnnotation(a)).ToArray())
        {
        }

        /// <summary>
        /// The annotation of that name, or null when there is none.
        /// </summary>
        public EffectAnnotation this[string name]
        {
            get { return this.FirstOrDefault(item => item.Name == name); }
        }
    }
}
