/*
 * Draws one line of text inside a UI control's render rectangle, optionally localized and
 * optionally with a drop shadow. Setting Text makes it both the lookup key and the displayed
 * string. Load fetches the font and, when Localized, replaces the displayed string with the
 * localization manager's result; Localize repeats that lookup. Render measures the displayed
 * string and aligns it left, centred or right in the rectangle. It then tints it by the canvas
 * overlay colour, maps position and scale through the virtual canvas, and draws it, drawing the
 * shadow first when enabled. Load must run before Render, which needs the font.
 */
namespace Tomahawk.Runtime.LoadingScreens {
    using System.Xml.Serialization;
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Content;
	using Microsoft.Xna.Framework.Graphics;
	using Tomahawk.Runtime.Localization;

    using  XStyleManager = Tomahawk.Runtime.Logic.UI.XStyleManager;

    public sealed class UIText : UIControl {
        string text = "";

        [XmlElement("Text")]
        public string Text {
            get { return text; }
            set {
                text = value;
                // Setting Text also resets the displayed string to the raw value, so Localize must
                // run again to show the localized form.
                localizedText = value;
                // Before Load the font is null and measuring is skipped; Render measures again
                // anyway.
                if (font!= null)
                    measuredSize = font.MeasureString(text);
            }
        }
		[XmlElement("Font")]
		public string FontName = "";
		[XmlElement("FontScale")]
        public float FontScale = 1;
		[XmlAttribute("Alignment")]
		public XStyleManager.TextHAlign Alignment = XStyleManager.TextHAlign.Left;
		[XmlElement("FontColor")]
        public Color FontColor = Color.White;
		[XmlElement("ShadowEnabled")]
        public bool ShadowEnabled = false;
		[XmlElement("ShadowDisplacement")]
        public Point ShadowDisplacement = new Point(1,1);
		[XmlElement("ShadowColor")]
        public Color ShadowColor = Color.Black;

        SpriteFont font;
        Vector2 measuredSize;

        Vector2 renderPosition;
        Vector2 screenPosition;

        string localizedText = "";

        internal override void Load(ContentManager contentManager, LocalizationManager localizationManager) {
            font = contentManager.Load<SpriteFont>(FontName);
            if (Localized)
                localizationManager.GetLocalizedString(text, out localizedText);
            base.Load(contentManager, localizationManager);
        }

        internal override void Localize(ContentManager contentManager, LocalizationManager localizationManager) {
            if (Localized)
                localizationManager.GetLocalizedString(text, out localizedText);
            base.Localize(contentManager, localizationManager);
        }

        internal override void Render(UICanvas canvas, SpriteBatch spriteBatch) {
            // A null displayed string skips drawing entirely.
            if (localizedText != null) {
                // Measured every frame because Localize can change localizedText after Load.
                measuredSize = font.MeasureString(localizedText);
                
				// The shadow uses the same alignment as the main text, offset by
				// ShadowDisplacement.
				if (ShadowEnabled) {
					if (Alignment == XStyleManager.TextHAlign.Left) {
                        renderPosition.X = RenderRectangle.X + ShadowDisplacement.X;
						renderPosition.Y = RenderRectangle.Y + ShadowDisplacement.Y;
					} else if (Alignment == XStyleManager.TextHAlign.Centered) {
                        // Centred means rectangle X plus half its width minus half the text width.
                        // For example, X 100, width 200 and text width 80 give 100 + 100 - 40 =
                        // 160, before the shadow offset.
                        renderPosition.X = RenderRectangle.X + ShadowDisplacement.X + (RenderRectangle.Width / 2) - (measuredSize.X / 2);
						renderPosition.Y = RenderRectangle.Y + ShadowDisplacement.Y;
					} else {
                        // Any alignment other than Left or Centered puts the text's right end on
                        // the rectangle's right edge.
                        renderPosition.X = RenderRectangle.X + ShadowDisplacement.X + RenderRectangle.Width - measuredSize.X;
						renderPosition.Y = RenderRectangle.Y + ShadowDisplacement.Y;
					}


					Color tempColor = Color.White;
					// Each channel is the product of the overlay colour and the shadow colour,
					// scaled back to 0..255. For example, 128 times 255 gives 128.
					tempColor.R = (byte)((canvas.overlayColor.R * ShadowColor.R) / 255.0f);
					tempColor.G = (byte)((canvas.overlayColor.G * ShadowColor.G) / 255.0f);
					tempColor.B = (byte)((canvas.overlayColor.B * ShadowColor.B) / 255.0f);
					tempColor.A = (byte)((canvas.overlayColor.A * ShadowColor.A) / 255.0f);

					// Converts the virtual-canvas position and font scale to screen values before
					// drawing.
					canvas.ApplyVirtualCanvas(ref renderPosition, ref screenPosition);
                    float fontScale;
					canvas.ApplyVirtualCanvas(FontScale, out fontScale);
					// The shadow's layer depth is 0.01 above the main text's.
					spriteBatch.DrawString(font, localizedText, screenPosition, tempColor, RenderRotation, RenderOrigin, fontScale, SpriteEffects.None, Depth + 0.01f);
				}

				if (Alignment == XStyleManager.TextHAlign.Left) {
					renderPosition.X = RenderRectangle.X;
					renderPosition.Y = RenderRectangle.Y;
				} else if (Alignment == XStyleManager.TextHAlign.Centered) {
                    renderPosition.X = RenderRectangle.X + (RenderRectangle.Width / 2) - (measuredSize.X / 2);
					renderPosition.Y = RenderRectangle.Y;
				} else {
                    renderPosition.X = RenderRectangle.X + RenderRectangle.Width - measuredSize.X;
					renderPosition.Y = RenderRectangle.Y;
				}

				Color color = Color.White;
				// The same per-channel overlay tint is applied to the font colour.
				color.R = (byte)((canvas.overlayColor.R * FontColor.R) / 255.0f);
				color.G = (byte)((canvas.overlayColor.G * FontColor.G) / 255.0f);
				color.B = (byte)((canvas.overlayColor.B * FontColor.B) / 255.0f);
				color.A = (byte)((canvas.overlayColor.A * FontColor.A) / 255.0f);

                canvas.ApplyVirtualCanvas(ref renderPosition, ref screenPosition);
                float fontScaleDouble;
				canvas.ApplyVirtualCanvas(FontScale, out fontScaleDouble);
				spriteBatch.DrawString(font, localizedText, screenPosition, color, RenderRotation, RenderOrigin, fontScaleDouble, SpriteEffects.None, Depth);
            }
        }
    }
}
