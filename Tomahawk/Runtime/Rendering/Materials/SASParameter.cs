/*
 * Wraps one effect parameter and keeps a cached copy of the value last read from or written to it,
 * so setters can skip sending a value the effect already holds. Initialize stores the parameter
 * and seeds the matching cache field from the effect, so it must run before the setters and
 * getters mean anything. The parameter's shape comes from the effect metadata and decides which
 * cache field Initialize fills and how the generic vector accessors convert. Subclasses override
 * Initialize to pick an update mode, and override Update to compute a value from the render
 * environment and push it through the typed setters.
 */
namespace Tomahawk.Runtime.Rendering.Materials
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class SASParameter
    {
        /// <summary>
        /// There is one cache field per value kind. Initialize seeds only the field matching the
        /// parameter's type; the others keep these defaults unless a setter writes them.
        /// </summary>
        protected float floatValue;
        protected int intValue;
        protected bool boolValue;
        protected string stringValue = "";
        protected Vector2 vector2Value = Vector2.Zero;
        protected Vector3 vector3Value = Vector3.Zero;
        /// <summary>
        /// This is also the backing store for the color and quaternion accessors, which reinterpret
        /// its four components.
        /// </summary>
        protected Vector4 vector4Value = Vector4.Zero;
        protected Matrix matrixValue = Matrix.Identity;
        /// <summary>
        /// Has no default, so it stays null until Initialize reads a matrix array or
        /// SetMatrixArrayValue assigns one.
        /// </summary>
        protected Matrix[] matrixArrayValue;
        protected Texture textureValue;
        /// <summary>
        /// Every setter writes through this field, so setters need Initialize to have stored it
        /// first.
        /// </summary>
        protected EffectParameter parameter;
        /// <summary>
        /// Stays at NoUpdate (zero) unless a subclass's Initialize assigns it. Callers read it
        /// through UpdateMode to decide when to call Update.
        /// </summary>
        protected SASParameter.UpdateType updateMode;
        /// <summary>
        /// Filled lazily by the Type property; SASUndefined doubles as the not-yet-computed marker.
        /// </summary>
        protected SASParameter.SASParameterType sasType;

        public string Name
        {
            // Reads straight from the stored effect parameter, so it throws a
            // NullReferenceException before Initialize has run.
            get { return this.parameter.Name; }
        }

        public SASParameter.UpdateType UpdateMode
        {
            get { return this.updateMode; }
        }

        public SASParameter.SASParameterType Type
        {
            get
            {
                // A real result of SASUndefined looks the same as not yet computed, so parameters
                // of unrecognised types run GetSASType again on every access.
                if (this.sasType == SASParameter.SASParameterType.SASUndefined)
                {
                    this.sasType = this.GetSASType();
                }
                return this.sasType;
            }
        }

        public void GetBoolValue(out bool value)
        {
            value = boolValue;
        }

        /// <summary>
        /// Each setter compares the new value against the cache and returns early when they are
        /// equal, so the effect is written only on a real change. This relies on the cache matching
        /// the effect, which Initialize sets up.
        /// </summary>
        public void SetBoolValue(ref bool value)
        {
            if (value == boolValue)
                return;

            parameter.SetValue(value);
            boolValue = value;
        }

        public void GetFloatValue(out float value)
        {
            value = floatValue;
        }

        public void SetFloatValue(ref float value)
        {
            // The comparison is exact float equality with no tolerance, so any difference, however
            // small, counts as a change and is pushed.
            if (value == floatValue)
                return;

            parameter.SetValue(value);
            floatValue = value;
        }

        public void GetIntValue(out int value)
        {
            value = intValue;
        }

        public void SetIntValue(ref int value)
        {
            if (value == intValue)
                return;

            parameter.SetValue(value);
            intValue = value;
        }

        public void GetMatrixValue(out Matrix value)
        {
            value = matrixValue;
        }

        public void SetMatrixValue(ref Matrix value)
        {
            if (value == matrixValue)
                return;

            parameter.SetValue(value);
            matrixValue = value;
        }

        public void GetMatrixArrayValue(out Matrix[] value)
        {
            value = matrixArrayValue;
        }

        /// <summary>
        /// There is no equality check here. Every call pushes the array and keeps the caller's
        /// reference, so later edits to that array show through GetMatrixArrayValue but reach the
        /// effect only on the next set.
        /// </summary>
        public void SetMatrixArrayValue(ref Matrix[] value)
        {
            parameter.SetValue(value);
            matrixArrayValue = value;
        }

        public void GetStringValue(out string value)
        {
            value = stringValue;
        }

        public void SetStringValue(ref string value)
        {
            // Equals is called on the incoming string, so value must not be null. The comparison
            // is ordinal and case-sensitive.
            if (value.Equals(stringValue))
                return;

            parameter.SetValue(value);
            stringValue = value;
        }

        public void GetTextureValue(out Texture value)
        {
            value = textureValue;
        }

        public void SetTextureValue(ref Texture value)
        {
            // Equals is invoked on the incoming texture, so a null texture cannot be passed to
            // this method.
            if (value.Equals(textureValue))
                return;

            parameter.SetValue(value);
            textureValue = value;
        }

        public void GetVector2Value(out Vector2 value)
        {
            value = vector2Value;
        }

        public void SetVector2Value(ref Vector2 value)
        {
            if (value == vector2Value)
                return;

            parameter.SetValue(value);
            vector2Value = value;
        }

        public void GetVector3Value(out Vector3 value)
        {
            value = vector3Value;
        }

        public void SetVector3Value(ref Vector3 value)
        {
            if (value == vector3Value)
                return;

            parameter.SetValue(value);
            vector3Value = value;
        }

        public void GetVector4Value(out Vector4 value)
        {
            value = vector4Value;
        }

        public void SetVector4Value(ref Vector4 value)
        {
            if (value == vector4Value)
                return;

            parameter.SetValue(value);
            vector4Value = value;
        }

        /// <summary>
        /// Widens the cached 2- or 3-component vector into a Vector4 with the missing components
        /// set to zero. For example, a Vector2 (3,4) comes back as (3,4,0,0). Which field is read
        /// depends on Type.
        /// </summary>
        public void GetVectorValue(out Vector4 value)
        {
            switch (this.Type)
            {
            case SASParameter.SASParameterType.SASVector2:
                Vector4 vector = Vector4.Zero;
                vector.X = vector2Value.X;
                vector.Y = vector2Value.Y;
                value = vector;
                return;
            case SASParameter.SASParameterType.SASVector3:
                Vector4 vector2 = Vector4.Zero;
                vector2.X = vector3Value.X;
                vector2.Y = vector3Value.Y;
                vector2.Z = vector3Value.Z;
                value = vector2;
                return;
            case SASParameter.SASParameterType.SASVector4:
                value = vector4Value;
                return;
            }
            // Reached for any non-vector type, including SASUndefined.
            throw new SASWrongParameterTypeException();
        }

        /// <summary>
        /// Narrows the incoming Vector4 to the parameter's own width before comparing and pushing.
        /// For example, (1,2,3,4) sent to a Vector3 parameter stores and uploads (1,2,3), and W is
        /// dropped. For non-vector types the switch matches nothing and the call returns without
        /// writing.
        /// </summary>
        public void SetVectorValue(ref Vector4 value)
        {
            switch (this.Type)
            {
            case SASParameter.SASParameterType.SASVector2:
                Vector2 vector;
                vector.X = value.X;
                vector.Y = value.Y;
                if (vector == this.vector2Value)
                {
                    return;
                }
                this.parameter.SetValue(vector);
                this.vector2Value = vector;
                return;
            case SASParameter.SASParameterType.SASVector3:
                Vector3 vector2;
                vector2.X = value.X;
                vector2.Y = value.Y;
                vector2.Z = value.Z;
                if (vector2 == this.vector3Value)
                {
                    return;
                }
                this.parameter.SetValue(vector2);
                this.vector3Value = vector2;
                return;
            case SASParameter.SASParameterType.SASVector4:
                if (value == this.vector4Value)
                {
                    return;
                }
                this.parameter.SetValue(value);
                this.vector4Value = value;
                return;
            }
        }

        /// <summary>
        /// Converts the cached 0..1 floats to bytes by scaling by 255 and truncating, so 0.5
        /// becomes 127 rather than 128. The initial White is fully overwritten.
        /// </summary>
        public void GetColorValue(out Color value)
        {
            value = Color.White;
            value.R = (byte) (255f * this.vector4Value.X);
            value.G = (byte) (255f * this.vector4Value.Y);
            value.B = (byte) (255f * this.vector4Value.Z);
            value.A = (byte) (255f * this.vector4Value.W);
        }

        /// <summary>
        /// ToVector4 maps each byte into 0..1, so R 255 becomes X 1.0. The result lands in the same
        /// storage that the Vector4 and quaternion accessors use.
        /// </summary>
        public void SetColorValue(ref Color value)
        {
            Vector4 vector = value.ToVector4();
            if (vector == this.vector4Value)
            {
                return;
            }
            this.parameter.SetValue(vector);
            this.vector4Value = vector;
        }

        /// <summary>
        /// Reads the same vector4Value storage as the color and Vector4 accessors, component for
        /// component.
        /// </summary>
        public void GetQuaternionValue(out Quaternion value)
        {
            value = Quaternion.Identity;
            value.X = this.vector4Value.X;
            value.Y = this.vector4Value.Y;
            value.Z = this.vector4Value.Z;
            value.W = this.vector4Value.W;
        }

        public void SetQuaternionValue(ref Quaternion value)
        {
            Vector4 vector;
            vector.X = value.X;
            vector.Y = value.Y;
            vector.Z = value.Z;
            vector.W = value.W;
            if (vector == this.vector4Value)
            {
                return;
            }
            this.parameter.SetValue(vector);
            this.vector4Value = vector;
        }

        /// <summary>
        /// Classifies the parameter from its effect metadata by checking the base type, then the
        /// class, then the column count. For example, a float of class Vector with three columns is
        /// SASVector3.
        /// </summary>
        private SASParameterType GetSASType()
        {
            if (parameter != null)
            {
                switch (parameter.ParameterType)
                {
                case EffectParameterType.Bool:
                    return SASParameter.SASParameterType.SASBool;
                
                case EffectParameterType.Int32:
                    return SASParameter.SASParameterType.SASInt;
                
                case EffectParameterType.Single:
                    switch (parameter.ParameterClass)
                    {
                    case EffectParameterClass.Scalar:
                        return SASParameter.SASParameterType.SASFloat;
                    
                    case EffectParameterClass.Vector:
                        switch (parameter.ColumnCount)
                        {
                        case 2:
                            return SASParameter.SASParameterType.SASVector2;
                        
                        case 3:
                            return SASParameter.SASParameterType.SASVector3;
                        
                        case 4:
                            return SASParameter.SASParameterType.SASVector4;
                        }
                        // Vectors whose column count falls outside 2 to 4 are rejected here.
                        throw new NotImplementedException();
                    
                    case EffectParameterClass.Matrix:
                    case EffectParameterClass.Object:
                        // A nonzero element count marks an array of matrices; a single matrix
                        // reports no elements.
                        if (parameter.Elements.Count > 0)
                        {
                            return SASParameter.SASParameterType.SASMatrixArray;
                        }
                        return SASParameter.SASParameterType.SASMatrix;

                    default:
                        throw new NotImplementedException();
                    }
                    
                case EffectParameterType.String:
                    return SASParameter.SASParameterType.SASString;

                case EffectParameterType.Texture:
                case EffectParameterType.Texture2D:
                case EffectParameterType.Texture3D:
                case EffectParameterType.TextureCube:
                    return SASParameter.SASParameterType.SASTexture;
                }
            }
            // Reached for a null parameter and for any effect type not listed above.
            return SASParameter.SASParameterType.SASUndefined;
        }

        /// <summary>
        /// Stores the parameter and seeds the cache field for its type from the effect's current
        /// value, so a first setter call with that same value is skipped. It calls GetSASType
        /// directly rather than the Type property, so sasType is not filled here.
        /// </summary>
        public virtual bool Initialize(EffectParameter parameter)
        {
            this.parameter = parameter;

            switch (this.GetSASType())
            {
            case SASParameter.SASParameterType.SASBool:
                boolValue = parameter.GetValueBoolean();
                break;
            
            case SASParameter.SASParameterType.SASInt:
                intValue = parameter.GetValueInt32();
                break;
            
            case SASParameter.SASParameterType.SASFloat:
                floatValue = parameter.GetValueSingle();
                break;
            
            case SASParameter.SASParameterType.SASString:
                stringValue = parameter.GetValueString();
                break;
            
            case SASParameter.SASParameterType.SASVector2:
                vector2Value = parameter.GetValueVector2();
                break;
            
            case SASParameter.SASParameterType.SASVector3:
                vector3Value = parameter.GetValueVector3();
                break;
            
            case SASParameter.SASParameterType.SASVector4:
                vector4Value = parameter.GetValueVector4();
                break;
            
            case SASParameter.SASParameterType.SASMatrix:
                matrixValue = parameter.GetValueMatrix();
                break;
            
            case SASParameter.SASParameterType.SASMatrixArray:
                // Reads exactly as many matrices as the parameter declares elements.
                matrixArrayValue = parameter.GetValueMatrixArray(parameter.Elements.Count);
                break;

            case SASParameter.SASParameterType.SASTexture:
                switch (parameter.ParameterType)
                {
                // A generic Texture parameter is read as a 2D texture.
                case EffectParameterType.Texture:
                    textureValue = parameter.GetValueTexture2D();
                    break;
                
                case EffectParameterType.Texture2D:
                    textureValue = parameter.GetValueTexture2D();
                    break;
                
                case EffectParameterType.Texture3D:
                    textureValue = parameter.GetValueTexture3D();
                    break;
                
                case EffectParameterType.TextureCube:
                    textureValue = parameter.GetValueTextureCube();
                    break;

                default:
                    throw new SASWrongParameterTypeException();
                }
                break;
            }
            return true;
        }

        /// <summary>
        /// The base class computes nothing here; subclasses override this to pull their value from
        /// the environment.
        /// </summary>
        public virtual bool Update(SASRenderEnvironment environment)
        {
            return true;
        }

        /// <summary>
        /// These are flag values, so a mode can combine per-frame and per-object updates. NoUpdate
        /// is zero and is the default of updateMode.
        /// </summary>
        [Flags]
        public enum UpdateType
        {
            NoUpdate = 0x00,
            UpdatePerFrame = 0x01,
            UpdatePerObject = 0x02
        }

        public enum SASParameterType
        {
            /// <summary>
            /// First member and therefore the default of sasType, which the Type property treats as
            /// not yet classified.
            /// </summary>
            SASUndefined,
            SASBool, 
            SASInt,
            SASFloat, 
            SASString,
            SASVector2,
            SASVector3,
            SASVector4,
            SASMatrix,
            SASMatrixArray,
            SASTexture
        }
    }
}
