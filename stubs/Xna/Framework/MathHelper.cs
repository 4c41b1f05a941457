// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.MathHelper).
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Common math constants and helpers.
    /// </summary>
    public static class MathHelper
    {
        public const float TwoPi = (float)(Math.PI * 2.0);

        public static float ToRadians(float degrees)
        {
            return degrees * (float)(Math.PI / 180.0);
        }

        public static float ToDegrees(float radians)
        {
            return radians * (float)(180.0 / Math.PI);
        }

        public static float Lerp(float value1, float value2, float amount)
        {
            return value1 + (value2 - value1) * amount;
        }

        public static float Clamp(float value, float min, float max)
        {
            value = (value > max) ? max : value;
            value = (value < min) ? min : value;
            return value;
        }
    }
}
