/*
 * Stores a ShowImageModeAction as Target, a float display time, Texture, and an optional list of
 * nested MapObjectAction entries, with each element handed to the base class's object-field
 * helpers. DeserializeInner must read in exactly the order SerializeInner writes: string, float,
 * string, presence flag, count, elements.
 */
using System;
using System.Linq;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers
{
	public class RotoGame_Logic_MapGame_Actions_ShowImageModeAction : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.MapGame.Actions.ShowImageModeAction"; } }

		public override string ShortTypeName { get { return "ShowImageModeAction"; } }

		public override object CreateInstance()
		{
			 return new global::RotoGame.Logic.MapGame.Actions.ShowImageModeAction();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			var obj = obj2Serialize as global::RotoGame.Logic.MapGame.Actions.ShowImageModeAction;
			writer.Write((obj.Target != null) ? obj.Target : "");
			writer.Write(obj.fTimeToShowImage);
			writer.Write((obj.Texture != null) ? obj.Texture : "");
			// The list is prefixed by a presence flag and, when present, an Int32 count. For
			// example, two actions give true, 2, then the two encoded elements.
			writer.Write((obj.Actions != null));
			if(obj.Actions != null)
			{
				writer.Write(obj.Actions.Count);
				foreach(var t in obj.Actions)
					SerializeObjectField<MapObjectAction>(writer, t);
			}
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			var obj = targetObj as global::RotoGame.Logic.MapGame.Actions.ShowImageModeAction;
			obj.Target = reader.ReadString();
			obj.fTimeToShowImage = reader.ReadSingle();
			obj.Texture = reader.ReadString();
			if(reader.ReadBoolean())
			{
				obj.Actions = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::RotoGame.Logic.MapGame.Actions.MapObjectAction>();
				var n = reader.ReadInt32();
				// A zero or negative count skips the loop and leaves an empty, non-null list.
				while(n > 0)
				{
					var v = DeserializeObjectField<MapObjectAction>(reader);
					obj.Actions.Add(v);
					n--;
				}
			}
			else
				obj.Actions = null;
		}
	}
}
