using Tomahawk.Runtime.Logic;

namespace RotoGame.Logic.MapGame.Effects
{
    /// <summary>
    /// An effect the map plays, named by FxName.
    /// </summary>
    public class MapEffect : XActor
    {
        public string FxName;
    }

    /// <summary>
    /// The effect that reveals a point of interest: a texture drawn with a material for Duration.
    /// </summary>
    public class RevealPoiFx : MapEffect
    {
        public string TextureAsset;
        public string MaterialName;
        public float Duration;
    }

    /// <summary>
    /// Base of the effects a PlayEffectAction plays on a map object.
    /// </summary>
    public abstract class MapObjectEffect
    {
    }

    /// <summary>
    /// Blends the Target object's sprite to sprite SpriteTo in fTimeToBlend.
    /// </summary>
    public class SpriteBlendEffect : MapObjectEffect
    {
        public string Target;
        public int SpriteTo;
        public float fTimeToBlend;
    }
}
