/*
 * Three timeline tracks that animate sprite-effect shader parameters over time. Each one reads
 * curve asset paths from XML fields and loads the curves in OnLoad. On Update, each evaluates its
 * curves at the given time into private fields. OnLoadEffectParameters, hooked to the SpriteEffect
 * by the base class, copies those fields into the effect, so the shader gets the values from the
 * most recent Update. SortKeys does nothing in any of them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Xml.Serialization;
using Tomahawk.Runtime.Canvas.Sprite;
using Tomahawk.Runtime.LoadingScreens;

namespace Tomahawk.Runtime.Timeline
{
    public class NormalMapEffectTrack : SpriteEffectTrack
    {
        [XmlElement("LightDirX")]
        public string lightDirX = "";
        [XmlElement("LightDirY")]
        public string lightDirY = "";
        [XmlElement("LightDirZ")]
        public string lightDirZ = "";
        [XmlElement("Normalmap")]
        public string normalMap = "";
        [XmlElement("LightColor")]
        public Color lightColor = Color.White;
        [XmlElement("AmbientColor")]
        public Color ambientColor = Color.Black;
        
        /// <summary>
        /// Guards the one-time setup in OnLoadEffectParameters. The normal texture and both colors
        /// are sent only on the first call, so later changes to normalMapTexture, lightColor or
        /// ambientColor are not passed on by this track.
        /// </summary>
        private bool firstUpdate = true;
        private Vector3 lightDir = Vector3.Zero;
        Curve   curvelightDirX = new Curve();
        Curve   curvelightDirY = new Curve();
        Curve   curvelightDirZ = new Curve();
        Texture normalMapTexture;

        public NormalMapEffectTrack()
        {
        }

        public NormalMapEffectTrack(string name)
            : base(name)
        {
        }

        protected override string GetEffectFile()
        {
            return "Tomahawk.Content\\SpriteEffects\\NormalMapEffect";
        }

        protected override void OnLoadEffectParameters(Effect effect)
        {
            if (this.firstUpdate) {
                effect.Parameters["NormalTexture"].SetValue(this.normalMapTexture);
                effect.Parameters["LightColor"].SetValue(lightColor.ToVector3());
                effect.Parameters["AmbientColor"].SetValue(ambientColor.ToVector3());
                this.firstUpdate = false;
            }


            // NOTE: We don't normalize the vector. We need it to change the lighting.
            effect.Parameters["LightDirection"].SetValue(this.lightDir);
        }

        #region Load/Save
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            this.curvelightDirX = LoadCurve(contentManager, this.lightDirX);
            this.curvelightDirY = LoadCurve(contentManager, this.lightDirY);
            this.curvelightDirZ = LoadCurve(contentManager, this.lightDirZ);
            this.normalMapTexture = contentManager.Load<Texture>(this.normalMap);

            return base.OnLoad(graphics, contentManager);
        }
        #endregion

        public override void SortKeys()
        {
        }

        public override bool Update(float time)
        {
            // Any missing curve makes Update return false and leaves lightDir at its last value,
            // which is zero if it was never set.
            if ((this.curvelightDirX == null) || (this.curvelightDirY == null) || (this.curvelightDirZ == null))
                return false;

            // All three axes are sampled at the same time value, so the direction can both swing
            // and change length. It is sent unnormalized.
            lightDir.X = curvelightDirX.Evaluate(time);
            lightDir.Y = curvelightDirY.Evaluate(time);
            lightDir.Z = curvelightDirZ.Evaluate(time);            
            return true;
        }
    }

    public class DisappearEffectTrack : SpriteEffectTrack
    {
        [XmlElement("OverlayAlpha")]
        public string overlayAlpha = "";
        [XmlElement("OverlayX")]
        public string overlayX = "";
        [XmlElement("OverlayY")]
        public string overlayY = "";

        private float alpha = 1.0f;
        private Vector2 overlay = Vector2.Zero;
        Curve curveOverlayAlpha = new Curve();
        Curve curveOverlayX = new Curve();
        Curve curveOverlayY = new Curve();


        public DisappearEffectTrack()
        {
        }

        public DisappearEffectTrack(string name)
            : base(name)
        {
        }

        protected override string GetEffectFile()
        {
            return "Tomahawk.Content\\SpriteEffects\\DisappearEffect";
        }

        protected override void OnLoadEffectParameters(Effect effect)
        {
            // Both values are sent on every parameter load. Alpha therefore stays at 1 and overlay
            // at zero until the first successful Update.
            effect.Parameters["OverlayAlpha"].SetValue(this.alpha);
            effect.Parameters["OverlayScroll"].SetValue(this.overlay);
        }

        #region Load/Save
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            this.curveOverlayAlpha = LoadCurve(contentManager, this.overlayAlpha);
            this.curveOverlayX = LoadCurve(contentManager, this.overlayX);
            this.curveOverlayY = LoadCurve(contentManager, this.overlayY);

            return base.OnLoad(graphics, contentManager);
        }
        #endregion

        public override void SortKeys()
        {
        }

        public override bool Update(float time)
        {
            if ((this.curveOverlayAlpha == null) || (this.curveOverlayX == null) || (this.curveOverlayY == null))
                return false;

            this.alpha = curveOverlayAlpha.Evaluate(time);
            this.overlay.X = curveOverlayX.Evaluate(time);
            this.overlay.Y = curveOverlayY.Evaluate(time);
            return true;
        }
    }

    public class AnimatedTextureEffectTrack : SpriteEffectTrack
    {
        /// <summary>
        /// Number of frames. It must be at least 1, because Update takes currentSprite modulo
        /// spriteCount and a count of zero yields NaN.
        /// </summary>
        [XmlElement("SpriteCount")]
        public int spriteCount = 1;
        [XmlElement("Speed")]
        public string speed = "";
        [XmlElement("DefaultSpeed")]
        public float defaultSpeed = 4.0f;

        float lastTime = 0.0f;
        float currentSpeed = 0.0f;
        float currentSprite = 0.0f;
        Curve curveSpeed = new Curve();


        public AnimatedTextureEffectTrack()
        {
        }

        public AnimatedTextureEffectTrack(string name)
            : base(name)
        {
        }

        protected override string GetEffectFile()
        {
            return "Tomahawk.Content\\SpriteEffects\\AnimatedTextureEffect";
        }

        protected override void OnLoadEffectParameters(Effect effect)
        {
            // Rounds to the nearest frame, then clamps into 0..spriteCount-1: with 4 frames, 3.6
            // rounds to 4 and clamps to 3. Math.Round sends halves to the even neighbour, so 2.5
            // picks frame 2.
            float sprite = (float)Math.Round(this.currentSprite);
            sprite = MathHelper.Clamp(sprite, 0.0f, this.spriteCount - 1);
            effect.Parameters["SpriteCount"].SetValue(this.spriteCount);
            effect.Parameters["CurrentSprite"].SetValue((int)sprite);
        }

        #region Load/Save
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            this.curveSpeed = LoadCurve(contentManager, this.speed);

            return base.OnLoad(graphics, contentManager);
        }
        #endregion

        public override void SortKeys()
        {
        }

        public override bool Update(float time)
        {
            // Speed comes from the curve when one was loaded, otherwise from defaultSpeed, in
            // frames per unit of track time.
            this.currentSpeed = (this.curveSpeed != null) ? this.curveSpeed.Evaluate(time) : this.defaultSpeed;
            // Advances by speed times the time elapsed since the previous Update: speed 4 from
            // time 1.0 to 1.5 adds 2 frames. The first call counts from time zero.
            this.currentSprite += this.currentSpeed * (time - this.lastTime);
            // Float modulo keeps the sign. With 4 frames, 5.2 wraps to 1.2, while -0.5 stays -0.5
            // and is clamped to frame 0 when parameters load.
            this.currentSprite %= this.spriteCount;
            this.lastTime = time;

            return true;
        }
    }
}
