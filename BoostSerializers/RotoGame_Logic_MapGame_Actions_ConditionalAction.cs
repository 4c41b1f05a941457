/*
 * Converts a ConditionalAction to and from the stream: its Target string, then three optional
 * lists in fixed order, namely required challenge names, actions for the true branch and actions
 * for the false branch. Each list is written as a presence flag and, when present, an Int32 count
 * followed by its items. Strings are written directly, while actions go through
 * SerializeObjectField. DeserializeInner mirrors this order, building new SerializableList
 * instances, or setting null when a flag is false.
 */
using System;
using RotoGame.Logic.MapGame.Actions;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_MapGame_Actions_ConditionalAction : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.MapGame.Actions.ConditionalAction"; }
        }

        public override string ShortTypeName
        {
            get { return "ConditionalAction"; }
        }

        public override object CreateInstance()
        {
            return new ConditionalAction();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            ConditionalAction action = obj2Serialize as ConditionalAction;
            writer.Write(action.Target != null ? action.Target : "");

            // Null and empty lists stay distinct: null writes just false, while an empty list
            // writes true and a count of 0.
            writer.Write(action.RequiredChallenges != null);
            if (action.RequiredChallenges != null)
            {
                writer.Write(action.RequiredChallenges.Count);
                foreach (string challenge in action.RequiredChallenges)
                {
                    // Null entries inside the list are written as empty strings, so they read back
                    // as empty, not null.
                    writer.Write(challenge != null ? challenge : "");
                }
            }

            writer.Write(action.TrueActions != null);
            if (action.TrueActions != null)
            {
                writer.Write(action.TrueActions.Count);
                foreach (MapObjectAction trueAction in action.TrueActions)
                {
                    SerializeObjectField<MapObjectAction>(writer, trueAction);
                }
            }

            writer.Write(action.FalseActions != null);
            if (action.FalseActions != null)
            {
                writer.Write(action.FalseActions.Count);
                foreach (MapObjectAction falseAction in action.FalseActions)
                {
                    SerializeObjectField<MapObjectAction>(writer, falseAction);
                }
            }
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            ConditionalAction action = targetObj as ConditionalAction;
            action.Target = reader.ReadString();

            if (reader.ReadBoolean())
            {
                action.RequiredChallenges = new SerializableList<string>();
                // With the flag true and a stored count of 2, two strings are read and added in
                // order; a count of 0 gives an empty list.
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    action.RequiredChallenges.Add(reader.ReadString());
                }
            }
            else
            {
                action.RequiredChallenges = null;
            }

            // The true-branch list is read only after every required challenge, matching the write
            // order; a wrong challenge count would shift every later field.
            if (reader.ReadBoolean())
            {
                action.TrueActions = new SerializableList<MapObjectAction>();
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    action.TrueActions.Add(DeserializeObjectField<MapObjectAction>(reader));
                }
            }
            else
            {
                action.TrueActions = null;
            }

            if (reader.ReadBoolean())
            {
                action.FalseActions = new SerializableList<MapObjectAction>();
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    action.FalseActions.Add(DeserializeObjectField<MapObjectAction>(reader));
                }
            }
            else
            {
                action.FalseActions = null;
            }
        }
    }
}
