/*
 * Loads named text styles from XML into TextStyleList and indexes them by name when the object
 * initializes. GetTextStyle then looks a style up by that name. TextStyleList has to be filled
 * before OnInitialize runs, because the indexing step walks it. Problems with styles go to the
 * console instead of surfacing as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Runtime.Console;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Logic.UI
{
    public class XStyleManager : XObject
    {
        public struct TextMargin
        {
            [XmlAttribute("vertical")]
            public int Vertical;

            [XmlAttribute("horizontal")]
            public int Horizontal;
        }

        public enum TextVAlign
        {
            Top,
            Centered,
            Bottom
        }

        public enum TextHAlign
        {
            Left,
            Centered,
            Right
        }

        public struct TextAlign
        {
            [XmlAttribute("vertical")]
            public TextVAlign VerticalAlign;

            [XmlAttribute("horizontal")]
            public TextHAlign HorizontalAlign;
        }

        /// <summary>
        /// Each channel is a byte, so every value read from XML must be between 0 and 255.
        /// </summary>
        public struct FontColor
        {
            [XmlAttribute("r")]
            public byte R;

            [XmlAttribute("g")]
            public byte G;

            [XmlAttribute("b")]
            public byte B;

            [XmlAttribute("a")]
            public byte A;
        }

        public struct ShadowProperties
        {
            [XmlAttribute("enabled")]
            public bool Enabled;

            /// <summary>
            /// The shadow offsets come from the "verticalPos" and "horizontalPos" XML attributes.
            /// </summary>
            [XmlAttribute("verticalPos")]
            public int VerticalDisplacement;

            [XmlAttribute("horizontalPos")]
            public int HorizontalDisplacement;
        }

        /// <summary>
        /// One named style read from XML, with its font asset, alignment, margin, colours for each
        /// state and shadow settings.
        /// </summary>
        public class TextStyle
        {
            [XmlAttribute("name")]
            public string Name;

            [XmlElement("Font")]
            public string FontAsset;

            [XmlElement("Align")]
            public TextAlign Alignment;

            [XmlElement("Margin")]
            public TextMargin Margin;

            [XmlElement("DefaultColor")]
            public FontColor DefaultColor;

            [XmlElement("SelectedColor")]
            public FontColor SelectedColor;

            [XmlElement("SelectedAltColor")]
            public FontColor SelectedAltColor;

            [XmlElement("PressedColor")]
            public FontColor PressedColor;

            [XmlElement("ShadowColor")]
            public FontColor ShadowColor;

            [XmlElement("Shadow")]
            public ShadowProperties Shadow;
        }

        /// <summary>
        /// Filled by XML deserialization from the "TextStyles" element, and the only source for the
        /// name index.
        /// </summary>
        [XmlElement("TextStyles")]
        public SerializableList<TextStyle> TextStyleList;

        /// <summary>
        /// Maps each style name to its style. It stays empty until indexTextStyles runs during
        /// OnInitialize.
        /// </summary>
        Dictionary<string, TextStyle> textStyles;

        public XStyleManager()
        {
            textStyles = new Dictionary<string, TextStyle>();
        }

        void indexTextStyles()
        {
            foreach (TextStyle style in TextStyleList)
            {
                // A style with a null or empty name is not indexed, so GetTextStyle can never
                // return it.
                if (style.Name != null && style.Name != "")
                {
                    try
                    {
                        // Dictionary.Add throws on a key that is already present, so the first
                        // style with a name wins. For example, if two styles are named "Title",
                        // the second is only logged.
                        textStyles.Add(style.Name, style);
                    }
                    catch (Exception error)
                    {
                        ConsoleComponent.WriteLine(string.Format(
                            "Duplicated name style '{0}' found on config file.", style.Name), Microsoft.Xna.Framework.Graphics.Color.White);
                    }

                }
                else
                {
                    ConsoleComponent.WriteLine("WARNING: Unnamed style found on config file!", Microsoft.Xna.Framework.Graphics.Color.White);
                }
            }
        }

        public TextStyle GetTextStyle(string textStyleName)
        {
            TextStyle returnValue = null;

            try
            {
                // An unknown name makes the indexer throw, and a null name throws too. Both cases
                // are caught, logged, and end with null returned, so callers must check for null.
                returnValue = textStyles[textStyleName];
            }
            catch (Exception error)
            {
                ConsoleComponent.WriteLine("TextStyle not defined: " + textStyleName, Microsoft.Xna.Framework.Graphics.Color.White);
            }

            return returnValue;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Indexing runs after the base initialization and fills textStyles from TextStyleList.
            indexTextStyles();
        }

        /// <summary>
        /// Only forwards to the base, and the indexed styles are left in place.
        /// </summary>
        public override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
        }
    }
}
