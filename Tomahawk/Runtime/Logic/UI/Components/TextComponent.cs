/*
 * Shows a text or localization key through one or more UITextSprite objects registered with the
 * canvas sprite renderer, one sprite per rendered line. Initialize fills defaults, resolves the
 * text style, localizes the text, subscribes to language changes and creates the first sprite.
 * SetText and language changes rerun localization and SetUpText, which word-wraps against the
 * width set through TextSize and reuses, adds or removes sprites to match the line count. The Set*
 * methods push style and layout to every sprite in the list, and Destroy unsubscribes and removes
 * all sprites from the renderer.
 */
using Tomahawk.Runtime.Canvas;
using Tomahawk.Runtime.Canvas.Sprite;
using XMas;
using Tomahawk.Runtime.Localization;
using Tomahawk.Runtime.Console;
using System.Collections.Generic;
using static Tomahawk.Runtime.Logic.UI.XStyleManager;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Input;

namespace Tomahawk.Runtime.Logic.UI.Components
{
    public class TextComponent 
    {
        /// <summary>
        /// Name of the resource pool wherein to load the text sprite(s).
        /// </summary>
        [XmlAttribute("pool")]
        public string ResourcePool { get; set; }
        /// <summary>
        /// When true, the text is word wrapped. 
        /// </summary>
        [XmlAttribute("wordwrap")]
        public bool bDoesWordWrap;
        /// <summary>
        /// Name of the text style used to render the text.
        /// </summary>
        [XmlAttribute("style")]
        public string StyleName;
        /// <summary>
        /// When true, Text is displayed as written and no language-change handler is attached.
        /// </summary>
        [XmlAttribute("unlocalized")]
        public bool Unlocalized;
        /// <summary>
        /// Passed to each sprite created; Initialize replaces null with "Default", but an empty
        /// string is kept.
        /// </summary>
        [XmlAttribute("effectChannel")]
        public string effectChannel;

        /// <summary>
        /// Given text or identifier for localized text.
        /// </summary>
        [XmlText]
        public string Text;

        /// <summary>
        /// String actually displayed: the localized result, or Text itself when Unlocalized is
        /// true.
        /// </summary>
        private string localizedText;
        /// <summary>
        /// Wrap limit; only X is read, by SetUpText. It starts at zero, so with wrapping on, any
        /// text of non-zero width is wrapped until TextSize is set, giving one word per line.
        /// </summary>
        private Vector2 textSize;
        public XStyleManager.TextStyle TextStyle
        {
            get { return textStyle; }
        }
        private XStyleManager.TextStyle textStyle;
        /// <summary>
        /// Index 0 is the first line; on the wrap path its depth, colour, position and visibility
        /// are copied to every line.
        /// </summary>
        private List<UITextSprite> sprites;
        /// <summary>
        /// Largest LineSpacing seen across the sprites' fonts; it only grows, and SetPosition uses
        /// it for the line pitch.
        /// </summary>
        private int fontSpacing;
        private CanvasManager.CanvasLayers canvasLayer;

        public Vector2 TextSize
        {
            set { textSize = value; }
        }

        public TextComponent()
        {
            sprites = new List<UITextSprite>(); 
            ResourcePool = "GameState";
        }

        /// <summary>
        /// Order matters: the style must be resolved before createSprite, which needs its font
        /// asset, and the sprite must exist before the colour, shadow and alignment calls, which
        /// only affect sprites already in the list.
        /// </summary>
        public void Initialize(CanvasManager.CanvasLayers canvasLayer)
        {
            this.canvasLayer = canvasLayer;

            if (effectChannel == null)
            {
                effectChannel = "Default";
            }

            if (StyleName == null || StyleName == "")
            {
                StyleName = "DefaultButton";
            }

            // If this yields null, createSprite logs the style name and creates no sprite.
            textStyle = Engine.Instance.EngineConfiguration.StyleManager.GetTextStyle(StyleName);

           
            if (Text == null)
            {
                Text = "";
            }

            if (Unlocalized == false)
            {
                
                Engine.Instance.LocalizationManager.GetLocalizedString(Text, out localizedText);

                // Paired with the removal in Destroy, which runs under the same Unlocalized check.
                Engine.Instance.LocalizationManager.LanguageChanged += new LanguageChangedDelegate(LocalizationManager_LanguageChanged);
            }
            else
            {
                localizedText = Text;
            }

            // The first sprite starts with empty text, and Initialize does not call SetUpText, so
            // the text is shown only after SetText or a language change.
            createSprite();

            SetFontColor(ref textStyle.DefaultColor);
            SetShadowProperties(textStyle.Shadow.Enabled, ref textStyle.ShadowColor, textStyle.Shadow.HorizontalDisplacement, textStyle.Shadow.VerticalDisplacement);
            SetAlignment(ref textStyle.Alignment);
        }

        /// <summary>
        /// Re-localizes the stored key in Text, not the displayed string, and rebuilds the lines.
        /// </summary>
        void LocalizationManager_LanguageChanged(LocalizationManager.Language newLanguage)
        {
            SetText(Text);
        }

        private void SetAlignment(ref XStyleManager.TextAlign textAlign)
        {

            foreach (UITextSprite sprite in sprites)
            {
                sprite.HAlign = textAlign.HorizontalAlign;
            }
        }

        /// <summary>
        /// Create a text sprite and add it to the renderlist. 
        /// </summary>
        private void createSprite()
        {
            if (textStyle != null)
            {
                // A style without a font asset creates no sprite and logs nothing, so IsValid
                // returns false.
                if (textStyle.FontAsset != null && textStyle.FontAsset != "")
                {
                    UITextSprite sprite = new UITextSprite(textStyle.FontAsset, "", effectChannel, ResourcePool);


                    sprites.Add(sprite);
                    Engine.Instance.CanvasManager.GetUISpriteRenderer(canvasLayer).AddPrimitive(sprite);
                }
            }
            else
            {
                ConsoleComponent.WriteLine("Cannot create TextComponent, invalid style specified: " + StyleName, Color.White);
            }
        }

        /// <summary>
        /// Does nothing when there is no sprite or sprite 0 has no Font. At the end, i is the
        /// number of sprites kept: 1 on the single-line path, the line count on the wrap path.
        /// </summary>
        public void SetUpText()
        {

            SpriteFont Font = null;

            if (sprites.Count > 0)
            {
                Font = sprites[0].Font;
            }

            //check if text should be wrapped
            if (Font != null)
            {
                int size = sprites.Count;
                int i = 1;


                if (localizedText== null )
                {
                    localizedText = "";
                }



                Vector2 wordSize = Font.MeasureString(localizedText);




                // Single-line path when wrapping is off or the whole text fits; sprite 0 takes the
                // full text, and surplus sprites left by an earlier wrap are removed below.
                if (bDoesWordWrap == false || wordSize.X <= textSize.X)
                {
                    sprites[0].SetText(localizedText);
                }
                else
                {
                    // Greedy wrap on single spaces. Each word is appended with a trailing space
                    // and the trial line is measured; if it is wider than textSize.X and the
                    // current line is not empty, the current line is closed. Example: if "aaa bbb
                    // " fits but "aaa bbb ccc " does not, the lines are "aaa bbb " and "ccc ". A
                    // word wider than the limit still gets a line of its own, and the trailing
                    // spaces stay in each line.
                    string[] words = localizedText.Split(' ');

                    // split the now wrapped lines. 
                    List<string> lines = new List<string>();


                    string textLine = "";

                    foreach (string word in words)
                    {
                        string testLine = textLine + word + " ";

                        if (Font.MeasureString(testLine).X > textSize.X && textLine != "")
                        {
                            lines.Add(textLine);
                            textLine = word + " ";
                        }
                        else
                        {
                            textLine = testLine;
                        }
                    }

                    // The last line is always added, so there is at least one line.
                    lines.Add(textLine);

                    int lineCount = lines.Count;

                    for (i = 0; i < lineCount; i++)
                    {
                        string line = lines[i];
                        UITextSprite sprite = null;


                        // Existing sprites are reused by index; only lines beyond the current
                        // count get new sprites, which are registered with the renderer when
                        // created.
                        if (i < size)
                        {
                            sprite = sprites[i];
                        }

                        if (sprite != null)
                        {
                            sprite.SetText(line);
                        }
                        else
                        {
                            sprite = new UITextSprite(textStyle.FontAsset, line, effectChannel, ResourcePool);
                            sprites.Add(sprite);
                            Engine.Instance.CanvasManager.GetUISpriteRenderer(canvasLayer).AddPrimitive(sprite);
                        }
                    }

                    // New sprites start with their own defaults, so sprite 0's properties are
                    // copied to all lines here; SetPosition also gives each line its vertical
                    // offset.
                    SetDepth(sprites[0].Depth);

                    FontColor fontColor = new FontColor();
                    fontColor.R = sprites[0].Color.R;
                    fontColor.B = sprites[0].Color.B;
                    fontColor.G = sprites[0].Color.G;
                    fontColor.A = sprites[0].Color.A;
                    SetFontColor(ref fontColor);

                    SetPosition(ref sprites[0].DestinationRectangle);
                    SetVisibility(sprites[0].Visible);
                    SetShadowProperties(textStyle.Shadow.Enabled, ref textStyle.ShadowColor, textStyle.Shadow.HorizontalDisplacement, textStyle.Shadow.VerticalDisplacement);
                    SetAlignment(ref textStyle.Alignment);
                }

                // Removes surplus sprites from the end, down to index i. Example: 3 sprites and a
                // single-line result (i=1) remove index 2 and then index 1.
                for (int j = size - 1; j >= i; j--)
                {
                    Engine.Instance.CanvasManager.GetUISpriteRenderer(canvasLayer).RemovePrimitive(sprites[j]);
                    sprites.RemoveAt(j);
                }
            }
        }

        public void SetVisibility(bool value)
        {
            
            foreach (UITextSprite sprite in sprites)
            {
                if (sprite != null)
                {
                    sprite.Visible = value;
                }
            }
        }

        /// <summary>
        /// All lines share rect's X and Y, and rect's size is not used. Line k gets a Y offset of
        /// -(k * (fontSpacing + vertical margin)); for example, LineSpacing 20 and margin 4 give 0,
        /// -24 and -48.
        /// </summary>
        public void SetPosition(ref Rectangle rect)
        {

            int lineAdvance = 0;

            // multiline ?
            foreach (UITextSprite sprite in sprites)
            {
                if (sprite != null)
                {
                    if (sprite.Font != null)
                    {
                        if (fontSpacing < sprite.Font.LineSpacing)
                        {
                            fontSpacing = sprite.Font.LineSpacing;
                        }
                    }

                    int distance = fontSpacing + textStyle.Margin.Vertical;
                    sprite.DestinationRectangle.X = rect.X;
                    sprite.DestinationRectangle.Y = rect.Y;
                    Vector2 offset = new Vector2();
                    offset.X = 0;
                    offset.Y = -(lineAdvance * distance);

                    sprite.Offset = offset;
                    lineAdvance++;
                }
            }
        }

        public void SetRotation(float rotation, ref Vector2 origin)
        {
            foreach (UITextSprite sprite in sprites)
            {
                if (sprite != null)
                {
                    sprite.Rotation = rotation;
                    sprite.Origin = origin;
                }
            }
        }


        public void SetFontScale(float scale)
        {
            foreach (UITextSprite sprite in sprites)
            {
                if (sprite != null)
                {
                    sprite.FontScale = scale;
                }
            }
        }

        public void SetDepth(float depth)
        {
            foreach (UITextSprite sprite in sprites)
            {
                if (sprite != null)
                {
                    sprite.Depth = depth;
                }
            }
        }

        /// <summary>
        /// The colour is copied per channel into each sprite's ShadowColor, and the displacement
        /// into ShadowDisplacement.
        /// </summary>
        private void SetShadowProperties(bool enabled, ref FontColor color, int hDisplacement, int vDisplacement)
        {
            foreach (UITextSprite sprite in sprites)
            {
                if (sprite != null)
                {
                    sprite.ShadowEnabled = enabled;

                    sprite.ShadowColor.A = color.A;
                    sprite.ShadowColor.B = color.B;
                    sprite.ShadowColor.R = color.R;
                    sprite.ShadowColor.G = color.G;

                    sprite.ShadowDisplacement.X = hDisplacement;
                    sprite.ShadowDisplacement.Y = vDisplacement;
                }
            }
        }

        /// <summary>
        /// Text always keeps the given key, so a later language change re-localizes it; the lines
        /// are rebuilt immediately.
        /// </summary>
        public void SetText(string text)
        {
            if (Unlocalized == false)
            {

                Text = text;

                Engine.Instance.LocalizationManager.GetLocalizedString(text, out localizedText);
            }
            else
            {
                Text = text;
                localizedText = text;
            }
            SetUpText();
        }

        public void SetFontColor(ref FontColor fontColor)
        {

            foreach (UITextSprite sprite in sprites)
            {
                if (sprite != null)
                {
                    sprite.Color.R = fontColor.R;
                    sprite.Color.B = fontColor.B;
                    sprite.Color.G = fontColor.G;
                    sprite.Color.A = fontColor.A;
                }
            }
        }

        /// <summary>
        /// Returns false when no sprite was created, such as after Destroy or with a style that has
        /// no font.
        /// </summary>
        public bool IsValid()
        {
            return sprites.Count > 0 && sprites[0] != null;
        }

        /// <summary>
        /// Afterwards the list is empty and textStyle is null, so IsValid is false and SetUpText
        /// does nothing.
        /// </summary>
        public void Destroy()
        {
            if (Unlocalized == false)
            {
                // A new delegate for the same method and instance compares equal, so this removes
                // the handler added in Initialize.
                Engine.Instance.LocalizationManager.LanguageChanged -= new LanguageChangedDelegate(LocalizationManager_LanguageChanged);
            }

            foreach (UITextSprite sprite in sprites)
            {
                if (sprite != null)
                {
                    Engine.Instance.CanvasManager.GetUISpriteRenderer(canvasLayer).RemovePrimitive(sprite);
                }
            }

            sprites.Clear();

            textStyle = null;
        }

        /// <summary>
        /// True when every non-null sprite reports ready; an empty list counts as ready.
        /// </summary>
        public bool IsReady()
        {

            bool bIsReady = true;

            foreach (UITextSprite sprite in sprites)
            {
                if (sprite != null)
                {
                    if (sprite.IsReady == false)
                    {
                        bIsReady = false;
                        break;
                    }
                }
            }

            return bIsReady;
        }

        /// <summary>
        /// The setter writes alpha to the text and shadow colours of every line; the getter reads
        /// only sprite 0's text alpha and gives 0 when there is no sprite.
        /// </summary>
        public byte Alpha
        {
            set
            {
                foreach (UITextSprite sprite in sprites)
                {
                    if (sprite != null)
                    {
                        sprite.Color.A = value;
                        sprite.ShadowColor.A = value;
                    }
                }
            }

            get
            {
                byte result = 0;

                if (sprites.Count > 0)
                {
                    result = sprites[0] == null ? (byte)0 : sprites[0].Color.A;
                }

                return result;
            }
        }

        /// <summary>
        /// This throws on an empty sprite list.
        /// </summary>
        public SpriteFont GetFont()
        {
            // Only the first line's font is returned; every sprite is created from the style's
            // FontAsset.
            if(sprites[0]!=null)
                return sprites[0].Font;

            return null;
        }

       

        /// <summary>
        /// Null until Initialize or SetText sets it; SetUpText turns null into "".
        /// </summary>
        public string GetLocalizedText()
        {
            return localizedText;
        }
    }
}
