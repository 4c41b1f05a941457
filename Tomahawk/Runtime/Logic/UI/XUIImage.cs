/*
 * Ties one ImageComponent to the lifetime of a placeable control. The constructor creates it in
 * the GameState resource pool, and OnInitialize attaches it to the scene's canvas layer and gives
 * it the first placement. After that, changes to placement, visibility and alpha are forwarded to
 * it, it is destroyed with the control, and the control counts as ready only once the image is.
 */
using System.Xml.Serialization;
using Tomahawk.Runtime.Logic.UI.Components;

namespace Tomahawk.Runtime.Logic.UI
{
    /// <summary>
    /// Placeable control that shows one image.
    /// </summary>
    public class XUIImage : XUIPlaceableControl
    {
        [XmlElement("Image")]
        public ImageComponent Image;

        public XUIImage()
        {
            Image = new ImageComponent();
            Image.ResourcePool = "GameState";
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Requires the control to be in a scene, since ParentUIScene is null otherwise.
            Image.Initialize(ParentUIScene.CanvasLayer);

            // base.OnInitialize has already worked out the render fields, so the image starts at
            // its real place.
            passPositionToSprites();
        }

        protected override void OnChangeVisibility(bool newValue)
        {
            base.OnChangeVisibility(newValue);
            Image.SetVisibility(newValue);
        }

        protected override void OnPrepareSpritesForRendering()
        {
            base.OnPrepareSpritesForRendering();
            passPositionToSprites();
        }

        private void passPositionToSprites()
        {
            Image.SetPosition(ref renderRect);
            Image.SetRotation(renderRot, ref renderOrigin);
            Image.SetDepth(Position.Depth);
        }

        public override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();

            Image.Destroy();
        }

        protected override bool checkResourcesReady()
        {
            return base.checkResourcesReady() && Image.IsReady();
        }

        protected override void OnAlphaChange(byte newAlpha)
        {
            base.OnAlphaChange(newAlpha);
            Image.Alpha = newAlpha;
        }
    }
}
