/*
 * A timeline sprite-effect track that animates blur, grayscale and sepia amounts from curves and
 * passes them to a blur shader. OnLoad records the back-buffer size and loads the three curves
 * named by the serialized fields. Update evaluates the curves at the given time, and
 * OnLoadEffectParameters copies the results into the shader.
 */
namespace Tomahawk.Runtime.Timeline {

	using System;
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Content;
	using Microsoft.Xna.Framework.Graphics;
	using System.Xml.Serialization;

	public class BlurEffectTrack : SpriteEffectTrack {

	

		private float blur;
		private float gray;
		private float sepia;
		[XmlElement("BlurScale")]
        public string blurScale = "";
		[XmlElement("GrayLevel")]
		public string grayLevel = "";
		[XmlElement("SepiaLevel")]
		public string sepiaLevel = "";
	
		/// <summary>
		/// Defaults used until OnLoad reads the real back-buffer size.
		/// </summary>
		private int width = 1280;
		private int height = 720;
	
		
		private Curve curveBlur = new Curve();
		private Curve curveGray = new Curve();
		private Curve curveSepia = new Curve();
	

		public BlurEffectTrack() : base() {
		}

		public BlurEffectTrack(string name) : base(name) {
			
		
		}

		protected override string GetEffectFile() {
			return "Tomahawk.Content\\SpriteEffects\\BlurEffect";
		}

		protected override void OnLoadEffectParameters(Effect effect) {
			effect.Parameters["BlurScale"].SetValue(blur);
			effect.Parameters["GrayLevel"].SetValue(gray);
			effect.Parameters["SepiaLevel"].SetValue(sepia);
		}

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager) {
			width = graphics.PresentationParameters.BackBufferWidth;
			height = graphics.PresentationParameters.BackBufferHeight;
			
			curveBlur = LoadCurve(contentManager, blurScale);
			curveGray = LoadCurve(contentManager, grayLevel);
			curveSepia = LoadCurve(contentManager, sepiaLevel);


            return base.OnLoad(graphics, contentManager);
		}

		/// <summary>
		/// Key sorting does nothing for this track.
		/// </summary>
		public override void SortKeys() {
		
		}

		public override bool Update(float time) {
            // Blur is divided by the smaller screen side. For example, a curve value of 7.2 on
            // 1280x720 gives 0.01. Any missing curve yields 0.
            blur = curveBlur != null ? curveBlur.Evaluate(time) / Math.Min(width, height) : 0;
            gray = curveGray != null ? curveGray.Evaluate(time) : 0;
            sepia = curveSepia != null ? curveSepia.Evaluate(time) : 0;
			return true;
		}

	}
}
