using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.MapGame.Objects
{
    /// <summary>
    /// A character who speaks in the map dialogs, with a sprite for each state.
    /// </summary>
    public class DialogSpeaker
    {
        /// <summary>
        /// States a speaker can be shown in.
        /// </summary>
        public enum SpeakerStatesNames
        {
        }

        /// <summary>
        /// The sprite of one state.
        /// </summary>
        public class SpeakerState
        {
            public SpeakerStatesNames state;
            public string SpriteName;
        }

        public SerializableList<SpeakerState> speakerStates;
        public string SpeakerName;
    }

    /// <summary>
    /// A dialog of the map, line by line.
    /// </summary>
    public class MapDialog
    {
        /// <summary>
        /// The side the speaker stands on.
        /// </summary>
        public enum SpeakerAlignment
        {
        }

        /// <summary>
        /// One line: who says it, in which state and where, its text and sound.
        /// </summary>
        public class DialogLine
        {
            public string speakerName;
            public DialogSpeaker.SpeakerStatesNames state;
            public SpeakerAlignment alignment;
            public string Line;
            public string Sound;
            public bool Flip;
        }

        public string dialogName;
        public SerializableList<DialogLine> Lines;
    }
}
