/*
 * Persists a MapManager's debug flag and its optional list of MapEffect objects. The list uses a
 * presence flag, an Int32 count and one base-class-encoded element per entry, and DeserializeInner
 * rebuilds it into a new SerializableList in the same order.
 */
using System;
using System.Linq;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame;
using RotoGame.Logic.MapGame.Effects;

namespace BoostSerializers
{
	public class RotoGame_Logic_MapGame_MapManager : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.MapGame.MapManager"; } }

		public override string ShortTypeName { get { return "MapManager"; } }

		public override object CreateInstance()
		{
			 return new global::RotoGame.Logic.MapGame.MapManager();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			var obj = obj2Serialize as global::RotoGame.Logic.MapGame.MapManager;
			// The boolean MapDebugOn comes first, ahead of the list's own presence flag, so these
			// two booleans must not be swapped.
			writer.Write(obj.MapDebugOn);
			writer.Write((obj.mapEffects != null));
			if(obj.mapEffects != null)
			{
				writer.Write(obj.mapEffects.Count);
				foreach(var t in obj.mapEffects)
					SerializeObjectField<MapEffect>(writer, t);
			}
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			var obj = targetObj as global::RotoGame.Logic.MapGame.MapManager;
			obj.MapDebugOn = reader.ReadBoolean();
			if(reader.ReadBoolean())
			{
				obj.mapEffects = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::RotoGame.Logic.MapGame.Effects.MapEffect>();
				var n = reader.ReadInt32();
				while(n > 0)
				{
					// Each element is read as a MapEffect, matching the type argument used when
					// writing, and a zero count gives an empty list.
					var v = DeserializeObjectField<MapEffect>(reader);
					obj.mapEffects.Add(v);
					n--;
				}
			}
			else
				obj.mapEffects = null;
		}
	}
}
