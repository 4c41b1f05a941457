// Stand-in of the XNA 3.1 API (EffectParameter, EffectAnnotation and their collections).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A value of an effect; it keeps the last value set on it.
    /// </summary>
    public sealed class EffectParameter
    {
        private object value;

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

    public sealed class EffectParameterCollection : IEnumerable<EffectParameter>
    {
        private List<EffectParameter> items;

        internal EffectParameterCollection(EffectParameter[] items)
        {
            this.items = new List<EffectParameter>(items);
        }

        public int Count { get { return this.items.Count; } }

        /// <summary>
        /// The parameter of that name, or null when the effect has none.
        /// </summary>
        public EffectParameter this[string name]
        {
            get { return this.items.Find(delegate(EffectParameter item) { return item.Name == name; }); }
        }

        public IEnumerator<EffectParameter> GetEnumerator() { return this.items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
    }

    public sealed class EffectAnnotationCollection : IEnumerable<EffectAnnotation>
    {
        private List<EffectAnnotation> items;

        internal EffectAnnotationCollection(EffectAnnotation[] items)
        {
            this.items = new List<EffectAnnotation>(items);
        }

        /// <summary>
        /// The annotation of that name, or null when there is none.
        /// </summary>
        public EffectAnnotation this[string name]
        {
            get { return this.items.Find(delegate(EffectAnnotation item) { return item.Name == name; }); }
        }

        public IEnumerator<EffectAnnotation> GetEnumerator() { return this.items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
    }
}
