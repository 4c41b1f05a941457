/*
 * Converts SinglePlayerEditorPawn objects to and from binary. The default transform is written as
 * ten floats, followed by a flagged list of components and then the controller. DeserializeInner
 * reads the same sequence back into a supplied pawn. The two methods must keep identical order
 * because the stream carries no field markers.
 */
using BoostSerializers;
using Microsoft.Xna.Framework;
using RotoGame.Logic.RotoEditor;
using System;
using Tomahawk.Runtime.Logic;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_RotoEditor_SinglePlayerEditorPawn : BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "RotoGame.Logic.RotoEditor.SinglePlayerEditorPawn";
			}
		}

		public override string ShortTypeName
		{
			get
			{
				return "SinglePlayerEditorPawn";
			}
		}

		public override object CreateInstance()
		{
			return new SinglePlayerEditorPawn();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			SinglePlayerEditorPawn singlePlayerEditorPawn = obj2Serialize as SinglePlayerEditorPawn;
			// The order is location X, Y, Z, then scale X, Y, Z, then rotation X, Y, Z, W: ten
			// four-byte floats, or 40 bytes, before the component flag.
			writer.Write(singlePlayerEditorPawn.DefaultLocation.X);
			writer.Write(singlePlayerEditorPawn.DefaultLocation.Y);
			writer.Write(singlePlayerEditorPawn.DefaultLocation.Z);
			writer.Write(singlePlayerEditorPawn.DefaultScale.X);
			writer.Write(singlePlayerEditorPawn.DefaultScale.Y);
			writer.Write(singlePlayerEditorPawn.DefaultScale.Z);
			writer.Write(singlePlayerEditorPawn.DefaultRotation.X);
			writer.Write(singlePlayerEditorPawn.DefaultRotation.Y);
			writer.Write(singlePlayerEditorPawn.DefaultRotation.Z);
			writer.Write(singlePlayerEditorPawn.DefaultRotation.W);
			// A null list writes only false; a list of three writes true, 3, and then the three
			// components in order.
			writer.Write(singlePlayerEditorPawn.Components != null);
			if (singlePlayerEditorPawn.Components != null)
			{
				writer.Write(singlePlayerEditorPawn.Components.Count);
				foreach (XComponent xComponent in singlePlayerEditorPawn.Components)
				{
					base.SerializeObjectField<XComponent>(writer, xComponent);
				}
			}
			base.SerializeObjectField<XController>(writer, singlePlayerEditorPawn.Controller);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			SinglePlayerEditorPawn singlePlayerEditorPawn = targetObj as SinglePlayerEditorPawn;
			// Location and scale components are assigned directly onto the pawn's members, while
			// the rotation is built in a local Quaternion and stored in one assignment.
			singlePlayerEditorPawn.DefaultLocation.X = reader.ReadSingle();
			singlePlayerEditorPawn.DefaultLocation.Y = reader.ReadSingle();
			singlePlayerEditorPawn.DefaultLocation.Z = reader.ReadSingle();
			singlePlayerEditorPawn.DefaultScale.X = reader.ReadSingle();
			singlePlayerEditorPawn.DefaultScale.Y = reader.ReadSingle();
			singlePlayerEditorPawn.DefaultScale.Z = reader.ReadSingle();
			Quaternion defaultRotation = default(Quaternion);
			defaultRotation.X = reader.ReadSingle();
			defaultRotation.Y = reader.ReadSingle();
			defaultRotation.Z = reader.ReadSingle();
			defaultRotation.W = reader.ReadSingle();
			singlePlayerEditorPawn.DefaultRotation = defaultRotation;
			// False sets Components to null; true replaces any existing list with a new one filled
			// by count, and a count of zero or below leaves it empty.
			if (reader.ReadBoolean())
			{
				singlePlayerEditorPawn.Components = new SerializableList<XComponent>();
				int num = reader.ReadInt32();
				while (num > 0)
				{
					XComponent item = base.DeserializeObjectField<XComponent>(reader);
					singlePlayerEditorPawn.Components.Add(item);
					num--;
				}
			}
			else
			{
				singlePlayerEditorPawn.Components = null;
			}
			// The controller is read last, matching its position after the component list in
			// SerializeInner.
			singlePlayerEditorPawn.Controller = base.DeserializeObjectField<XController>(reader);
		}
	}
}
