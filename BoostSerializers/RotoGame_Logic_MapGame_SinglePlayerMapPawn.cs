/*
 * Writes and reads a SinglePlayerMapPawn as a binary record. The record holds the default
 * location, scale and rotation as singles, then an optional Components list, and last the
 * Controller object. SerializeInner and DeserializeInner walk the fields in the same order, so a
 * change to one must be matched in the other. Otherwise every later value is read from the wrong
 * bytes.
 */
using System;
using RotoGame.Logic.MapGame;
using Tomahawk.Runtime.Logic;
using Microsoft.Xna.Framework;
using Tomahawk.Serialization.SerialBoost;

namespace BoostSerializers {
	public class RotoGame_Logic_MapGame_SinglePlayerMapPawn : BoostSerializer {
		public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer) {
			SerializeInner(obj2Serialize, writer);
		}

		public override string TypeName {
			get { return "RotoGame.Logic.MapGame.SinglePlayerMapPawn"; }
		}

		public override string ShortTypeName {
			get { return "SinglePlayerMapPawn"; }
		}

		/// <summary>
		/// The layout is three singles for location, three for scale, then four for rotation in X,
		/// Y, Z, W order.
		/// </summary>
		public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer) {
			var __serObj = obj2Serialize as SinglePlayerMapPawn;

			//base
			writer.Write(__serObj.DefaultLocation.X);
			writer.Write(__serObj.DefaultLocation.Y);
			writer.Write(__serObj.DefaultLocation.Z);

			writer.Write(__serObj.DefaultScale.X);
			writer.Write(__serObj.DefaultScale.Y);
			writer.Write(__serObj.DefaultScale.Z);

			writer.Write(__serObj.DefaultRotation.X);
			writer.Write(__serObj.DefaultRotation.Y);
			writer.Write(__serObj.DefaultRotation.Z);
			writer.Write(__serObj.DefaultRotation.W);
			// The presence flag is written even for a null list. Only a non-null list adds its
			// count and items, so an empty list still writes true and 0.
			writer.Write(__serObj.Components != null);
			if (__serObj.Components != null) {
				writer.Write(__serObj.Components.Count);
				foreach (var item in __serObj.Components) {
					SerializeObjectField(writer, item);
				}
			}

			//base stuff
			SerializeObjectField(writer, __serObj.Controller);
		}

		/// <summary>
		/// Mirrors SerializeInner read for read and fills targetObj in place.
		/// </summary>
		public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader,
			 object targetObj) {
			var obj2Deserialize = targetObj as SinglePlayerMapPawn;
			//SinglePlayerMapPawn

			//base stuff
			obj2Deserialize.DefaultLocation.X = reader.ReadSingle();
			obj2Deserialize.DefaultLocation.Y = reader.ReadSingle();
			obj2Deserialize.DefaultLocation.Z = reader.ReadSingle();

			obj2Deserialize.DefaultScale.X = reader.ReadSingle();
			obj2Deserialize.DefaultScale.Y = reader.ReadSingle();
			obj2Deserialize.DefaultScale.Z = reader.ReadSingle();

			Quaternion tmpValQuaternion_DefaultRotation;
			tmpValQuaternion_DefaultRotation = new Quaternion ();

			tmpValQuaternion_DefaultRotation.X = reader.ReadSingle();
			tmpValQuaternion_DefaultRotation.Y = reader.ReadSingle();
			tmpValQuaternion_DefaultRotation.Z = reader.ReadSingle();
			tmpValQuaternion_DefaultRotation.W = reader.ReadSingle();

			obj2Deserialize.DefaultRotation = tmpValQuaternion_DefaultRotation;
			// A false flag leaves Components null and reads no count. A true flag rebuilds the
			// list, so for example true followed by 1 reads one XComponent.
			if ( reader.ReadBoolean() == true ) {
				obj2Deserialize.Components = new SerializableList<XComponent>();
				int __count = reader.ReadInt32();
				while (__count > 0) {
					XComponent temp = DeserializeObjectField<XComponent>(reader);
					obj2Deserialize.Components.Add(temp);
					__count--;
				}
			}
			else {
				obj2Deserialize.Components = null;
			}

			//base stuff
			obj2Deserialize.Controller = DeserializeObjectField<XController>(reader);

		}

		/// <summary>
		/// Returns an empty instance for DeserializeInner to fill.
		/// </summary>
		public override object CreateInstance() {
			return new RotoGame.Logic.MapGame.SinglePlayerMapPawn();
		}
	}
}
