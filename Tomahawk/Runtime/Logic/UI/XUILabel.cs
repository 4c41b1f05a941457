/*
 * Drives a background image and a text with the same placeable-control hooks that XUIImage uses
 * for its single image. Both are attached to the scene's canvas layer on initialize. The text is
 * laid out to the control's unscaled size just before play begins. Each placement change,
 * visibility change, alpha change and destroy goes to both components, and readiness needs both of
 * them.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Tomahawk.Runtime.Logic.UI.Components;

namespace Tomahawk.Runtime.Logic.UI
{
    /// <summary>
    /// Placeable control that shows a text over an optional background image.
    /// </summary>
    public class XUILabel : XUIPlaceableControl
    {
        [XmlElement("Image")]
        public ImageComponent ImageComponent;

        [XmlElement("Text")]
        public TextComponent TextComponent;

        public XUILabel()
        {
            TextComponent = new TextComponent();
            ImageComponent = new ImageComponent();
            ImageComponent.ResourcePool = "GameState";
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            ImageComponent.Initialize(ParentUIScene.CanvasLayer);
            // Like the image, the text needs ParentUIScene to be set before this point.
            TextComponent.Initialize(ParentUIScene.CanvasLayer);

            passPositionToSprites();
        }

        /// <summary>
        /// As in XUIButton, the text is laid out to the control's size once play is about to
        /// begin.
        /// </summary>
        protected override void OnPreBeginPlay()
        {
            base.OnPreBeginPlay();

            // Width and Height are unscaled units, so the layout ignores scale, which reaches the
            // text only through the font scale in passPositionToSprites.
            TextComponent.TextSize = new Vector2(Position.Width, Position.Height);
            TextComponent.SetUpText();
        }

        protected override void OnChangeVisibility(bool newValue)
        {
            base.OnChangeVisibility(newValue);
            ImageComponent.SetVisibility(newValue);
            TextComponent.SetVisibility(newValue);
        }

        protected override void OnPrepareSpritesForRendering()
        {
            base.OnPrepareSpritesForRendering();
            passPositionToSprites();
        }

        private void passPositionToSprites()
        {
            ImageComponent.SetPosition(ref renderRect);
            ImageComponent.SetRotation(renderRot, ref renderOrigin);
            ImageComponent.SetDepth(Position.Depth);

            TextComponent.SetPosition(ref renderRect);
            // The text can only scale evenly, so it takes the mean of both axes, e.g. renderScale
            // (1.0, 0.5) gives a font scale of 0.75.
            TextComponent.SetFontScale(0.5f * (renderScale.X + renderScale.Y));
            // The text gets no depth here, only position, scale and rotation.
            TextComponent.SetRotation(renderRot, ref renderOrigin);
        }

        public override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();

            ImageComponent.Destroy();
            TextComponent.Destroy();
        }

        protected override bool checkResourcesReady()
        {
            // The && stops at the first part that is not ready.
            return base.checkResourcesReady() &&
                ImageComponent.IsReady() &&
                TextComponent.IsReady();
        }

        protected override void OnAlphaChange(byte newAlpha)
        {
            base.OnAlphaChange(newAlpha);
            ImageComponent.Alpha = newAlpha;
            TextComponent.Alpha = newAlpha;
        }
    }
}
