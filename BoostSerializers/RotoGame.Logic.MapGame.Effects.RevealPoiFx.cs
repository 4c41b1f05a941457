/*
 * Handles RevealPoiFx with the same leading layout as MapEffect (ten transform floats, an optional
 * XComponent list, then FxName), followed by TextureAsset, MaterialName and a float Duration.
 * Keeping that shared prefix identical puts the common fields at the same positions in both
 * formats. SerializeInner and DeserializeInner must stay in lockstep, so adding a field means
 * adding a write and a read at the same point in each.
 */
using System;
using System.Linq;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Effects;
using Tomahawk.Runtime.Logic;
using Microsoft.Xna.Framework;

namespace BoostSerializers
{
	public class RotoGame_Logic_MapGame_Effects_RevealPoiFx : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.MapGame.Effects.RevealPoiFx"; } }

		public override string ShortTypeName { get { return "RevealPoiFx"; } }

		public override object CreateInstance()
		{
			 return new global::RotoGame.Logic.MapGame.Effects.RevealPoiFx();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			var obj = obj2Serialize as global::RotoGame.Logic.MapGame.Effects.RevealPoiFx;
			writer.Write(obj.DefaultLocation.X);
			writer.Write(obj.DefaultLocation.Y);
			writer.Write(obj.DefaultLocation.Z);
			writer.Write(obj.DefaultScale.X);
			writer.Write(obj.DefaultScale.Y);
			writer.Write(obj.DefaultScale.Z);
			// Rotation goes out as X, Y, Z, W, and the reader rebuilds a Quaternion from the same
			// four floats in the same order.
			writer.Write(obj.DefaultRotation.X);
			writer.Write(obj.DefaultRotation.Y);
			writer.Write(obj.DefaultRotation.Z);
			writer.Write(obj.DefaultRotation.W);
			// A false flag stands alone with no count. A true flag is followed by an Int32 count
			// and that many encoded components, for example true, 3, then three elements.
			writer.Write((obj.Components != null));
			if(obj.Components != null)
			{
				writer.Write(obj.Components.Count);
				foreach(var t in obj.Components)
					SerializeObjectField<XComponent>(writer, t);
			}
			writer.Write((obj.FxName != null) ? obj.FxName : "");
			// Each null string becomes "", so TextureAsset and MaterialName read back as empty,
			// never as null.
			writer.Write((obj.TextureAsset != null) ? obj.TextureAsset : "");
			writer.Write((obj.MaterialName != null) ? obj.MaterialName : "");
			// Duration is read back with ReadSingle, so it must stay a float for the two sides to
			// agree.
			writer.Write(obj.Duration);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			var obj = targetObj as global::RotoGame.Logic.MapGame.Effects.RevealPoiFx;
			obj.DefaultLocation.X = reader.ReadSingle();
			obj.DefaultLocation.Y = reader.ReadSingle();
			obj.DefaultLocation.Z = reader.ReadSingle();
			obj.DefaultScale.X = reader.ReadSingle();
			obj.DefaultScale.Y = reader.ReadSingle();
			obj.DefaultScale.Z = reader.ReadSingle();
			global::Microsoft.Xna.Framework.Quaternion DefaultRotation;
			DefaultRotation = default(global::Microsoft.Xna.Framework.Quaternion);
			DefaultRotation.X = reader.ReadSingle();
			DefaultRotation.Y = reader.ReadSingle();
			DefaultRotation.Z = reader.ReadSingle();
			DefaultRotation.W = reader.ReadSingle();
			obj.DefaultRotation = DefaultRotation;
			if(reader.ReadBoolean())
			{
				obj.Components = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::Tomahawk.Runtime.Logic.XComponent>();
				var n = reader.ReadInt32();
				while(n > 0)
				{
					var v = DeserializeObjectField<XComponent>(reader);
					obj.Components.Add(v);
					n--;
				}
			}
			else
				obj.Components = null;
			obj.FxName = reader.ReadString();
			obj.TextureAsset = reader.ReadString();
			obj.MaterialName = reader.ReadString();
			obj.Duration = reader.ReadSingle();
		}
	}
}
