// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Graphics.Color).
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A colour of four 8-bit channels, packed as 0xAARRGGBB.
    /// </summary>
    [Serializable]
    public struct Color
    {
        /// <summary>
        /// Unlike XNA's Color, this stub declares no == or != operators and no Equals override, so
        /// comparing colours with == does not compile, and Equals falls back to the default
        /// field-by-field comparison of structs.
        /// </summary>
        private uint packedValue;

        public Color(byte r, byte g, byte b, byte a)
        {
            this.packedValue = ((uint)a << 24) | ((uint)r << 16) | ((uint)g << 8) | b;
        }

        public Color(float r, float g, float b, float a)
            : this(ToByte(r), ToByte(g), ToByte(b), ToByte(a))
        {
        }

        public Color(Vector4 vector)
            : this(vector.X, vector.Y, vector.Z, vector.W)
        {
        }

        /// <summary>
        /// Clamps a channel to [0, 1] and scales it to a byte, rounding to the nearest.
        /// </summary>
        private static byte ToByte(float value)
        {
            if (float.IsNaN(value)) return 0;
            if (value < 0f) value = 0f;
            if (value > 1f) value = 1f;
            return (byte)Math.Round(value * 255f);
        }

        public byte R
        {
            get { return (byte)(this.packedValue >> 16); }
            set { this.packedValue = (this.packedValue & 0xFF00FFFFu) | ((uint)value << 16); }
        }

        public byte G
        {
            get { return (byte)(this.packedValue >> 8); }
            set { this.packedValue = (this.packedValue & 0xFFFF00FFu) | ((uint)value << 8); }
        }

        public byte B
        {
            get { return (byte)this.packedValue; }
            set { this.packedValue = (this.packedValue & 0xFFFFFF00u) | value; }
        }

        public byte A
        {
            get { return (byte)(this.packedValue >> 24); }
            set { this.packedValue = (this.packedValue & 0x00FFFFFFu) | ((uint)value << 24); }
        }

        public uint PackedValue
        {
            get { return this.packedValue; }
            set { this.packedValue = value; }
        }

        public Vector3 ToVector3()
        {
            return new Vector3(this.R / 255f, this.G / 255f, this.B / 255f);
        }

        public Vector4 ToVector4()
        {
            return new Vector4(this.R / 255f, this.G / 255f, this.B / 255f, this.A / 255f);
        }

        #region Named colours

        /// <summary>
        /// XNA defines the full set of named colours; this stub has only these eleven, so naming
        /// any other does not compile.
        /// </summary>
        public static Color Black { get { return new Color(0xFF000000u); } }
        public static Color Blue { get { return new Color(0xFF0000FFu); } }
        public static Color CornflowerBlue { get { return new Color(0xFF6495EDu); } }
        public static Color Cyan { get { return new Color(0xFF00FFFFu); } }
        public static Color LightGray { get { return new Color(0xFFD3D3D3u); } }
        public static Color LightGreen { get { return new Color(0xFF90EE90u); } }
        public static Color LightYellow { get { return new Color(0xFFFFFFE0u); } }
        public static Color Orange { get { return new Color(0xFFFFA500u); } }
        public static Color Red { get { return new Color(0xFFFF0000u); } }
        public static Color White { get { return new Color(0xFFFFFFFFu); } }
        public static Color Yellow { get { return new Color(0xFFFFFF00u); } }

        private Color(uint packedValue)
        {
            this.packedValue = packedValue;
        }

        #endregion
    }
}
