/*
 * Reconstructs a Cursor from a stream in a fixed order. The fields are the default transform, an
 * optional XComponent list, a packed position-and-size struct, material and texture names, an RGBA
 * tint, sprite indices and blend, the name, the render layer, an optional list of startup
 * MapObjectAction entries, and finally caption, disabled caption, reveal-sound flag and background
 * texture. Serialize forwards to SerializeInner, whose writes must match this read order field for
 * field. The prefix up to the component list has the same shape as in the effect serializers.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Objects;
using Tomahawk.Runtime.Logic;
using RotoGame.Logic.MapGame.Actions;
using Microsoft.Xna.Framework;

namespace BoostSerializers
{
	public class RotoGame_Logic_MapGame_Objects_Cursor : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.MapGame.Objects.Cursor"; } }

		public override string ShortTypeName { get { return "Cursor"; } }

		public override object CreateInstance()
		{
			 return new global::RotoGame.Logic.MapGame.Objects.Cursor();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			var obj = targetObj as global::RotoGame.Logic.MapGame.Objects.Cursor;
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
			// positionSize is filled in a local from four floats (X, Y, sizeX, sizeY) and assigned
			// as a whole, which works whether it is a field or a property.
			global::RotoGame.Logic.PlaneObjectBase.PositionSize positionSize;
			positionSize = default(global::RotoGame.Logic.PlaneObjectBase.PositionSize);
			positionSize.X = reader.ReadSingle();
			positionSize.Y = reader.ReadSingle();
			positionSize.sizeX = reader.ReadSingle();
			positionSize.sizeY = reader.ReadSingle();
			obj.positionSize = positionSize;
			obj.materialName = reader.ReadString();
			obj.enabledMaterialTexture = reader.ReadString();
			obj.disabledMaterialTexture = reader.ReadString();
			// The tint is four single bytes in R, G, B, A order.
			obj.tintColor.R = reader.ReadByte();
			obj.tintColor.G = reader.ReadByte();
			obj.tintColor.B = reader.ReadByte();
			obj.tintColor.A = reader.ReadByte();
			obj.spriteSize = reader.ReadInt32();
			obj.spriteA = reader.ReadInt32();
			obj.spriteB = reader.ReadInt32();
			obj.spriteBlend = reader.ReadSingle();
			obj.objName = reader.ReadString();
			// The layer is stored as an Int32 and cast back to RenderManager.Layers, and a value
			// with no named member still casts without error.
			obj.Layer = (global::Tomahawk.Runtime.Rendering.RenderManager.Layers)reader.ReadInt32();
			// Startup actions use the same flag-then-count scheme: a zero count gives an empty
			// list and a false flag leaves the list null.
			if(reader.ReadBoolean())
			{
				obj.startupActions = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::RotoGame.Logic.MapGame.Actions.MapObjectAction>();
				var n = reader.ReadInt32();
				while(n > 0)
				{
					var v = DeserializeObjectField<MapObjectAction>(reader);
					obj.startupActions.Add(v);
					n--;
				}
			}
			else
				obj.startupActions = null;
			obj.Caption = reader.ReadString();
			obj.DisabledCaption = reader.ReadString();
			obj.PlayRevealSound = reader.ReadBoolean();
			obj.CursorBgTexture = reader.ReadString();
		}
	}
}
