/*
 * Lays out a MapEffect as ten floats for its default transform (location XYZ, scale XYZ, rotation
 * XYZW), then an optional list of XComponent objects, then the FxName string. Component encoding
 * is delegated to the base class helpers SerializeObjectField and DeserializeObjectField. The
 * stream holds only values and no field names, so reading must follow the write order exactly.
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
	public class RotoGame_Logic_MapGame_Effects_MapEffect : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.MapGame.Effects.MapEffect"; } }

		public override string ShortTypeName { get { return "MapEffect"; } }

		public override object CreateInstance()
		{
			 return new global::RotoGame.Logic.MapGame.Effects.MapEffect();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			var obj = obj2Serialize as global::RotoGame.Logic.MapGame.Effects.MapEffect;
			writer.Write(obj.DefaultLocation.X);
			writer.Write(obj.DefaultLocation.Y);
			writer.Write(obj.DefaultLocation.Z);
			writer.Write(obj.DefaultScale.X);
			writer.Write(obj.DefaultScale.Y);
			writer.Write(obj.DefaultScale.Z);
			writer.Write(obj.DefaultRotation.X);
			writer.Write(obj.DefaultRotation.Y);
			writer.Write(obj.DefaultRotation.Z);
			writer.Write(obj.DefaultRotation.W);
			// Putting a presence flag before the count lets a null Components list survive the
			// round trip as null rather than as an empty list.
			writer.Write((obj.Components != null));
			if(obj.Components != null)
			{
				writer.Write(obj.Components.Count);
				foreach(var t in obj.Components)
					SerializeObjectField<XComponent>(writer, t);
			}
			// FxName follows the component list, so it can only be read after every element has
			// been consumed.
			writer.Write((obj.FxName != null) ? obj.FxName : "");
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			var obj = targetObj as global::RotoGame.Logic.MapGame.Effects.MapEffect;
			obj.DefaultLocation.X = reader.ReadSingle();
			obj.DefaultLocation.Y = reader.ReadSingle();
			obj.DefaultLocation.Z = reader.ReadSingle();
			obj.DefaultScale.X = reader.ReadSingle();
			obj.DefaultScale.Y = reader.ReadSingle();
			obj.DefaultScale.Z = reader.ReadSingle();
			// The rotation is assembled in a local and assigned as a whole, which works whether
			// DefaultRotation is a field or a property.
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
				// A count of zero or less skips the loop and leaves an empty list.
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
		}
	}
}
