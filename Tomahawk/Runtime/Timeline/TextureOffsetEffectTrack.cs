/*
 * Timeline track that moves a sprite effect's texture offset. On load it reads one curve per axis,
 * each update evaluates both curves at the timeline time, and the effect receives the resulting
 * vector as its Offset parameter.
 */
using System;
using System.Xml.Serialization;
using Tomahawk.Runtime.Logic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Tomahawk.Runtime.Timeline
{
    public class TextureOffsetEffectTrack : SpriteEffectTrack
    {
        Vector2 offset = Vector2.Zero;
        [XmlElement("OffsetX")]
        public String offsetX = "";
        [XmlElement("OffsetY")]
        public String offsetY = "";
        [XmlElement("DefaultOffsetX")]
        public float defaultOffsetX = 0;
        [XmlElement("DefaultOffsetY")]
        public float defaultOffsetY = 0;

        Curve curveOffsetX = new Curve();
        Curve curveOffsetY = new Curve();
        public TextureOffsetEffectTrack()
        {
        }
        public TextureOffsetEffectTrack(string name) : base(name)
        {
        }

        protected override string GetEffectFile()
        {
            return "Tomahawk.Content\\SpriteEffects\\TextureOffsetEffect";
        }
        protected override void OnLoadEffectParameters(Effect effect)
        {
            // Passes the offset from the latest Update, so an update must come before parameter
            // loading to take effect for that frame.
            effect.Parameters["Offset"].SetValue(offset);
        }

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            // offsetX and offsetY name the curve assets for each axis.
            curveOffsetX = LoadCurve(contentManager, offsetX);
            curveOffsetY = LoadCurve(contentManager, offsetY);
            return base.OnLoad(graphics, contentManager);
        }
        
        public override void SortKeys()
        {
        }
        
        public override bool Update(float time)
        {
            // An axis whose curve is null uses its default value instead; Update always reports
            // true.
            offset.X = (curveOffsetX != null) ? curveOffsetX.Evaluate(time) : defaultOffsetX;
            offset.Y = (curveOffsetY != null) ? curveOffsetY.Evaluate(time) : defaultOffsetY;
            return true;
        }
    }
}
