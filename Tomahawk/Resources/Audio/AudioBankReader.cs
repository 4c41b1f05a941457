/*
 * Reads an AudioBank by deserializing the content stream's XML, then passes it to the static
 * OnInitAudioBank event so subscribers can set it up before the content pipeline receives it.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Content;

namespace Tomahawk.Resources.Audio
{
    public class AudioBankReader : ContentTypeReader<AudioBank>
    {
        public static event InitAudioBankDelegate OnInitAudioBank;

        public delegate bool InitAudioBankDelegate(AudioBank audioBank);

        protected override AudioBank Read(ContentReader input, AudioBank existingInstance)
        {
            AudioBank audioBank = null;

            var serializer = new XmlSerializer(typeof(AudioBank));
            audioBank = (AudioBank)serializer.Deserialize(input.BaseStream);

            // The event is static, so every subscribed handler sees every bank that is loaded. The
            // bool the handler returns is discarded.
            if (OnInitAudioBank != null)
            {
                OnInitAudioBank(audioBank);
            }

            return audioBank;
        }
    }
}
