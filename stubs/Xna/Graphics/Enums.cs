// Stand-in of the XNA 3.1 API (the enumerations of Microsoft.Xna.Framework.Graphics).
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum DeviceType
    {
        Hardware = 1,
    }

    public enum SurfaceFormat
    {
        Unknown = -1,
        Color = 1,
    }

    public enum DepthFormat
    {
        Depth24Stencil8 = 48,
    }

    /// <summary>
    /// Multisampling levels, numbered as the device's sample counts.
    /// </summary>
    public enum MultiSampleType
    {
        None = 0,
        NonMaskable = 1,
        TwoSamples = 2,
        ThreeSamples = 3,
        FourSamples = 4,
        FiveSamples = 5,
        SixSamples = 6,
        SevenSamples = 7,
        EightSamples = 8,
        NineSamples = 9,
        TenSamples = 10,
        ElevenSamples = 11,
        TwelveSamples = 12,
        ThirteenSamples = 13,
        FourteenSamples = 14,
        FifteenSamples = 15,
        SixteenSamples = 16,
    }

    [Flags]
    public enum ClearOptions
    {
        Target = 1,
        DepthBuffer = 2,
    }

    [Flags]
    public enum BufferUsage
    {
        WriteOnly = 8,
        Points = 64,
    }

    [Flags]
    public enum SetDataOptions
    {
        NoOverwrite = 4096,
    }

    /// <summary>
    /// XNA's PrimitiveType also has LineStrip, TriangleStrip and TriangleFan; this stub has only
    /// these three.
    /// </summary>
    public enum PrimitiveType
    {
        PointList = 1,
        LineList = 2,
        TriangleList = 4,
    }

    public enum TextureAddressMode
    {
        Wrap = 1,
    }

    public enum Blend
    {
        Zero = 1,
        One = 2,
        DestinationAlpha = 7,
    }

    public enum CompareFunction
    {
        LessEqual = 4,
    }

    public enum SpriteBlendMode
    {
        None = 0,
        AlphaBlend = 1,
    }

    /// <summary>
    /// XNA's SpriteSortMode also has Texture, BackToFront and FrontToBack; this stub has only these
    /// two.
    /// </summary>
    public enum SpriteSortMode
    {
        Deferred = 0,
        Immediate = 1,
    }

    public enum SaveStateMode
    {
        None = 0,
        SaveState = 1,
    }

    [Flags]
    public enum SpriteEffects
    {
        None = 0,
        FlipHorizontally = 1,
        FlipVertically = 256,
    }

    public enum EffectParameterClass
    {
        Scalar = 0,
        Vector = 1,
        Matrix = 2,
        Object = 3,
    }

    public enum EffectParameterType
    {
        Bool = 1,
        Int32 = 2,
        Single = 3,
        String = 4,
        Texture = 5,
        Texture2D = 7,
        Texture3D = 8,
        TextureCube = 9,
    }

    public enum VertexElementFormat
    {
        Single = 0,
        Vector2 = 1,
        Vector3 = 2,
        Vector4 = 3,
        Color = 4,
    }

    public enum VertexElementMethod
    {
        Default = 0,
    }

    public enum VertexElementUsage
    {
        Position = 0,
        Normal = 3,
        TextureCoordinate = 5,
        Tangent = 6,
        Binormal = 7,
        Color = 10,
    }
}
