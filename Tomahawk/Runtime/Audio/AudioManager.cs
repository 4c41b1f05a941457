/*
 * Wraps an XNA AudioEngine built from a settings file and exposes its categories and global
 * variables through string indexers on two nested collection objects. With a non-empty settings
 * path the constructor creates the engine and both collections, then subscribes to
 * AudioBankReader's static bank-init event so each bank it loads is initialized against this
 * engine. With an empty path the engine, the collections and the subscription are all absent.
 * Update pumps the engine each frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Tomahawk.Resources.Physics;
using Tomahawk.Resources.Audio;

namespace Tomahawk.Runtime.Audio
{
    public class AudioManager
    {
		public AudioEngine AudioEngine { get { return audioEngine; } }

        public CategoryCollection Categories { get { return categories; } }
        public VariableCollection Variables { get { return variables; } }

        public AudioListener AudioListener { get { return audioListener; } set { audioListener = value; } }

        public AudioManager(string settingsFile)
        {
            // An empty path leaves audioEngine, Categories and Variables null.
            if (settingsFile != "")
            {
                audioEngine = new AudioEngine(settingsFile);
                categories = new CategoryCollection(this);
                variables = new VariableCollection(this);
            }

            if (audioEngine != null)
            {
                // The static event keeps a reference to this manager for as long as the handler
                // stays subscribed.
                Tomahawk.Resources.Audio.AudioBankReader.OnInitAudioBank += OnInitAudioBank;
            }
        }

		public bool OnInitAudioBank(AudioBank audioBank)
		{
			// The bank's own initialization result is passed back to the reader.
			return audioBank.Initialize(audioEngine);
		}

		public void Update(float elapsedTime)
		{
			if (audioEngine != null)
			{
				audioEngine.Update();
			}
		}

        public class CategoryCollection
        {
            protected AudioManager audioManager = null;

            public CategoryCollection(AudioManager audioManager)
            {
                this.audioManager = audioManager;
            }


            public AudioCategory this[string index]
            {
                // Name lookup goes straight to the engine, so this only works when the engine was
                // created.
                get { return audioManager.audioEngine.GetCategory(index); }
            }

        }

        public class VariableCollection
        {
            protected AudioManager audioManager = null;

            public VariableCollection(AudioManager audioManager)
            {
                this.audioManager = audioManager;
            }


            public float this[string index]
            {
                get { return audioManager.audioEngine.GetGlobalVariable(index); }
                // Writes go straight to the engine's global variable, so reads see the new value.
                set { audioManager.audioEngine.SetGlobalVariable(index, value); }
            }

        }

		/// <summary>
		/// The listener is created even when no engine exists.
		/// </summary>
		private AudioListener audioListener = new AudioListener();
        private AudioEngine audioEngine = null;
        private CategoryCollection categories = null;
        private VariableCollection variables = null;
    }
}
