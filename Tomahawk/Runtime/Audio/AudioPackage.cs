using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Resources.Audio;
using Tomahawk.Runtime.Resources;

namespace Tomahawk.Runtime.Audio
{
    /// <summary>
    /// Loads an audio bank asset through the resource pool it belongs to.
    /// </summary>
    public class AudioPackage : LoadableResource
    {
        private string audioBankAsset;
        private AudioBank audioBank;

        /// <summary>
        /// The loaded bank, or null until the package is ready.
        /// </summary>
        public AudioBank AudioBank
        {
            get { return this.audioBank; }
        }

        public AudioPackage(string audioBankAsset, string pool)
        {
            this.ResourcePool = pool;
            this.audioBankAsset = audioBankAsset;
        }

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            this.audioBank = contentManager.Load<AudioBank>(this.audioBankAsset);
            return this.audioBank != null;
        }
    }
}
