using Microsoft.Xna.Framework.Graphics;
using RotoGame.Logic.MapGame.Actions;
using Tomahawk.Runtime.Logic;
using Tomahawk.Runtime.Rendering;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic
{
    /// <summary>
    /// Base of the flat objects placed on the map (the map itself, its pieces, rooms, points of
    /// interest and the cursor): a sprite drawn with a material at a position and size, and the
    /// actions run when the object starts up.
    /// </summary>
    public abstract class PlaneObjectBase : XActor
    {
        /// <summary>
        /// Position and size of the object on the map plane.
        /// </summary>
        public struct PositionSize
        {
            public float X;
            public float Y;
            public float sizeX;
            public float sizeY;
        }

        public PositionSize positionSize;
        public string materialName;
        public string enabledMaterialTexture;
        public string disabledMaterialTexture;
        public Color tintColor;
        public int spriteSize;
        public int spriteA;
        public int spriteB;
        public float spriteBlend;
        public string objName;
        public RenderManager.Layers Layer;
        public SerializableList<MapObjectAction> startupActions;
        public string Caption;
        public string DisabledCaption;
        public bool PlayRevealSound;
    }
}
