/*
 * Reads and writes the binary layout of map-game objects for the SerialBoost serializer: dialog
 * speakers and their states, dialogs and their lines, maps and map pieces. Each class handles one
 * type. CreateInstance makes an empty object and DeserializeInner fills it by reading fields in a
 * fixed order, which must match the order SerializeInner writes them. Nested objects go through
 * the base class's SerializeObjectField and DeserializeObjectField, so a Map record reaches the
 * DialogSpeaker and MapDialog serializers for its Speakers and Dialogs entries. Every list is
 * stored the same way: a presence flag, an int32 count, then the elements.
 */
using RotoGame;
using BoostSerializers;
using RotoGame.Logic.MapGame.Objects;

namespace BoostSerializers
{
	/// <summary>
	/// Handles DialogSpeaker. Its layout is the speakerStates list followed by SpeakerName.
	/// </summary>
	public class RotoGame_Logic_MapGame_Objects_DialogSpeaker : Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		/// <summary>
		/// TypeName and ShortTypeName give the full and short names of the handled type as fixed
		/// strings.
		/// </summary>
		public override string TypeName
		{
			get { return "RotoGame.Logic.MapGame.Objects.DialogSpeaker"; }
		}

		public override string ShortTypeName
		{
			get { return "DialogSpeaker"; }
		}

		/// <summary>
		/// Returns an object built by the default constructor. DeserializeInner then overwrites
		/// every field this serializer covers.
		/// </summary>
		public override object CreateInstance()
		{
			return new global::RotoGame.Logic.MapGame.Objects.DialogSpeaker();
		}

		/// <summary>
		/// Serialize adds nothing of its own before calling SerializeInner. The output is therefore
		/// only the field data.
		/// </summary>
		public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}


		public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::RotoGame.Logic.MapGame.Objects.DialogSpeaker o = obj2Serialize as global::RotoGame.Logic.MapGame.Objects.DialogSpeaker;
			// The flag lets a null list be told apart from an empty one. For example, a null list
			// and a null name produce false, then "". Two states and a name produce true, 2, two
			// element records, then the name.
			writer.Write(o.speakerStates != null);
			if (o.speakerStates != null)
			{
				// The count is taken through an as-cast to List. The field must hold a List (or
				// subclass) for Count to be reached.
				writer.Write((o.speakerStates as System.Collections.Generic.List<global::RotoGame.Logic.MapGame.Objects.DialogSpeaker.SpeakerState>).Count);
				foreach (var item in o.speakerStates)
				{
					// Each state is written by the base class, which hands it to the SpeakerState
					// serializer. DeserializeObjectField on the read side expects the same
					// framing.
					base.SerializeObjectField(writer, item);
				}
			}
			// A null name is written as "". After a round trip SpeakerName comes back as "", not
			// null.
			writer.Write(o.SpeakerName != null ? o.SpeakerName : "");
		}


		public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::RotoGame.Logic.MapGame.Objects.DialogSpeaker o = targetObj as global::RotoGame.Logic.MapGame.Objects.DialogSpeaker;
			// Fields are read back in exactly the order SerializeInner wrote them. Reordering
			// either side shifts every later field.
			if (reader.ReadBoolean())
			{
				o.speakerStates = new Tomahawk.Serialization.SerialBoost.SerializableList<global::RotoGame.Logic.MapGame.Objects.DialogSpeaker.SpeakerState>();
				int sCount = reader.ReadInt32();
				// The loop runs count times. A count of zero or less leaves an empty list, not
				// null.
				while (sCount > 0)
				{
					global::RotoGame.Logic.MapGame.Objects.DialogSpeaker.SpeakerState item = base.DeserializeObjectField<global::RotoGame.Logic.MapGame.Objects.DialogSpeaker.SpeakerState>(reader);
					(o.speakerStates as System.Collections.Generic.List<global::RotoGame.Logic.MapGame.Objects.DialogSpeaker.SpeakerState>).Add(item);
					sCount--;
				}
			}
			else
			{
				// Set to null explicitly, so whatever the target held before does not survive a
				// record whose flag was false.
				o.speakerStates = null;
			}
			// The name is the last field of a DialogSpeaker record.
			o.SpeakerName = reader.ReadString();
		}
	}

	/// <summary>
	/// Handles SpeakerState: an enum state followed by a sprite name.
	/// </summary>
	public class RotoGame_Logic_MapGame_Objects_DialogSpeaker_SpeakerState : Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get { return "RotoGame.Logic.MapGame.Objects.DialogSpeaker.SpeakerState"; }
		}

		public override string ShortTypeName
		{
			get { return "SpeakerState"; }
		}

		public override object CreateInstance()
		{
			return new global::RotoGame.Logic.MapGame.Objects.DialogSpeaker.SpeakerState();
		}

		public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}


		public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::RotoGame.Logic.MapGame.Objects.DialogSpeaker.SpeakerState o = obj2Serialize as global::RotoGame.Logic.MapGame.Objects.DialogSpeaker.SpeakerState;
			// The enum is stored as its int32 value. On reading, the int is cast back without a
			// range check, so an unknown number becomes an undefined enum value rather than an
			// error.
			writer.Write((int)o.state);
			// Null becomes "", as with every string this file writes.
			writer.Write(o.SpriteName != null ? o.SpriteName : "");
		}


		public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::RotoGame.Logic.MapGame.Objects.DialogSpeaker.SpeakerState o = targetObj as global::RotoGame.Logic.MapGame.Objects.DialogSpeaker.SpeakerState;
			// The read order matches the write order: state first, then SpriteName.
			o.state = (DialogSpeaker.SpeakerStatesNames)reader.ReadInt32();
			o.SpriteName = reader.ReadString();
		}
	}

	/// <summary>
	/// Handles Map. Only the read side is spelled out here. The record opens with the same fields
	/// as MapPiece, up to and including PlayRevealSound.
	/// </summary>
	public class RotoGame_Logic_MapGame_Objects_Map : Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get { return "RotoGame.Logic.MapGame.Objects.Map"; }
		}

		public override string ShortTypeName
		{
			get { return "Map"; }
		}

		public override object CreateInstance()
		{
			return new global::RotoGame.Logic.MapGame.Objects.Map();
		}

		public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}


		public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::RotoGame.Logic.MapGame.Objects.Map o = targetObj as global::RotoGame.Logic.MapGame.Objects.Map;
			// Location and scale are written straight into the target's own members, three floats
			// each, in X, Y, Z order.
			o.DefaultLocation.X = reader.ReadSingle();
			o.DefaultLocation.Y = reader.ReadSingle();
			o.DefaultLocation.Z = reader.ReadSingle();
			o.DefaultScale.X = reader.ReadSingle();
			o.DefaultScale.Y = reader.ReadSingle();
			o.DefaultScale.Z = reader.ReadSingle();
			// The rotation is built in a local and assigned whole. Its four floats are read in X,
			// Y, Z, W order.
			Microsoft.Xna.Framework.Quaternion DefaultRotation = new Microsoft.Xna.Framework.Quaternion();
			DefaultRotation.X = reader.ReadSingle();
			DefaultRotation.Y = reader.ReadSingle();
			DefaultRotation.Z = reader.ReadSingle();
			DefaultRotation.W = reader.ReadSingle();
			o.DefaultRotation = DefaultRotation;
			// Components uses the usual list framing. Each element is read through the base class,
			// which picks the serializer for that element.
			if (reader.ReadBoolean())
			{
				o.Components = new Tomahawk.Serialization.SerialBoost.SerializableList<Tomahawk.Runtime.Logic.XComponent>();
				int sCount = reader.ReadInt32();
				while (sCount > 0)
				{
					Tomahawk.Runtime.Logic.XComponent item = base.DeserializeObjectField<Tomahawk.Runtime.Logic.XComponent>(reader);
					(o.Components as System.Collections.Generic.List<Tomahawk.Runtime.Logic.XComponent>).Add(item);
					sCount--;
				}
			}
			else
			{
				o.Components = null;
			}
			// Four floats in the order X, Y, sizeX, sizeY fill a local PositionSize, which is then
			// assigned as a whole.
			global::RotoGame.Logic.PlaneObjectBase.PositionSize positionSize = new global::RotoGame.Logic.PlaneObjectBase.PositionSize();
			positionSize.X = reader.ReadSingle();
			positionSize.Y = reader.ReadSingle();
			positionSize.sizeX = reader.ReadSingle();
			positionSize.sizeY = reader.ReadSingle();
			o.positionSize = positionSize;
			// Three strings follow in a fixed order: material name, then enabled texture, then
			// disabled texture.
			o.materialName = reader.ReadString();
			o.enabledMaterialTexture = reader.ReadString();
			o.disabledMaterialTexture = reader.ReadString();
			// The tint takes one byte per channel, read in R, G, B, A order.
			o.tintColor.R = reader.ReadByte();
			o.tintColor.G = reader.ReadByte();
			o.tintColor.B = reader.ReadByte();
			o.tintColor.A = reader.ReadByte();
			// Three int32 values come first, then a float for spriteBlend. Swapping a ReadInt32
			// for a ReadSingle would misread every later field.
			o.spriteSize = reader.ReadInt32();
			o.spriteA = reader.ReadInt32();
			o.spriteB = reader.ReadInt32();
			o.spriteBlend = reader.ReadSingle();
			o.objName = reader.ReadString();
			// Layer is stored as an int32 and cast back to the enum with no range check.
			o.Layer = (Tomahawk.Runtime.Rendering.RenderManager.Layers)reader.ReadInt32();
			// Startup actions use the same list framing as Components, with each element going
			// through DeserializeObjectField.
			if (reader.ReadBoolean())
			{
				o.startupActions = new Tomahawk.Serialization.SerialBoost.SerializableList<global::RotoGame.Logic.MapGame.Actions.MapObjectAction>();
				int sCount = reader.ReadInt32();
				while (sCount > 0)
				{
					global::RotoGame.Logic.MapGame.Actions.MapObjectAction item = base.DeserializeObjectField<global::RotoGame.Logic.MapGame.Actions.MapObjectAction>(reader);
					(o.startupActions as System.Collections.Generic.List<global::RotoGame.Logic.MapGame.Actions.MapObjectAction>).Add(item);
					sCount--;
				}
			}
			else
			{
				o.startupActions = null;
			}
			// Two caption strings and a bool close the part shared with MapPiece.
			o.Caption = reader.ReadString();
			o.DisabledCaption = reader.ReadString();
			o.PlayRevealSound = reader.ReadBoolean();
			// MapPieces elements are bare strings read by ReadString, with no per-element object
			// framing.
			if (reader.ReadBoolean())
			{
				o.MapPieces = new Tomahawk.Serialization.SerialBoost.SerializableList<string>();
				int sCount = reader.ReadInt32();
				while (sCount > 0)
				{
					string item = reader.ReadString();
					(o.MapPieces as System.Collections.Generic.List<string>).Add(item);
					sCount--;
				}
			}
			else
			{
				o.MapPieces = null;
			}
			// Each speaker is read by the DialogSpeaker serializer at the top of this file,
			// through DeserializeObjectField.
			if (reader.ReadBoolean())
			{
				o.Speakers = new Tomahawk.Serialization.SerialBoost.SerializableList<global::RotoGame.Logic.MapGame.Objects.DialogSpeaker>();
				int sCount = reader.ReadInt32();
				while (sCount > 0)
				{
					global::RotoGame.Logic.MapGame.Objects.DialogSpeaker item = base.DeserializeObjectField<global::RotoGame.Logic.MapGame.Objects.DialogSpeaker>(reader);
					(o.Speakers as System.Collections.Generic.List<global::RotoGame.Logic.MapGame.Objects.DialogSpeaker>).Add(item);
					sCount--;
				}
			}
			else
			{
				o.Speakers = null;
			}
			// Each dialog is read by the MapDialog serializer below.
			if (reader.ReadBoolean())
			{
				o.Dialogs = new Tomahawk.Serialization.SerialBoost.SerializableList<global::RotoGame.Logic.MapGame.Objects.MapDialog>();
				int sCount = reader.ReadInt32();
				while (sCount > 0)
				{
					global::RotoGame.Logic.MapGame.Objects.MapDialog item = base.DeserializeObjectField<global::RotoGame.Logic.MapGame.Objects.MapDialog>(reader);
					(o.Dialogs as System.Collections.Generic.List<global::RotoGame.Logic.MapGame.Objects.MapDialog>).Add(item);
					sCount--;
				}
			}
			else
			{
				o.Dialogs = null;
			}
			o.LocalizationPackagePath = reader.ReadString();
			// Three camera floats are read in the order default, max, min into a local, which is
			// then assigned whole.
			global::RotoGame.Logic.MapGame.Objects.Map.CameraProperties CameraProperties = new global::RotoGame.Logic.MapGame.Objects.Map.CameraProperties();
			CameraProperties.defaultCameraHeight = reader.ReadSingle();
			CameraProperties.maxCameraHeight = reader.ReadSingle();
			CameraProperties.minCameraHeight = reader.ReadSingle();
			o.DefaultCameraProperties = CameraProperties;
			o.cameraDistanceFactor = reader.ReadSingle();
			if (reader.ReadBoolean())
			{
				o.musicScores = new Tomahawk.Serialization.SerialBoost.SerializableList<global::RotoGame.Logic.MapGame.Objects.Map.ChapterScore>();
				int sCount = reader.ReadInt32();
				while (sCount > 0)
				{
					// Each ChapterScore is built inline from two int32 values, chapter then score.
					// There is no element framing, so it is a fixed-size pair per entry.
					global::RotoGame.Logic.MapGame.Objects.Map.ChapterScore ChapterScore = new global::RotoGame.Logic.MapGame.Objects.Map.ChapterScore();
					ChapterScore.Chapter = (global::RotoGame.Storage.SaveGame.GameChapters)reader.ReadInt32();
					ChapterScore.Score = (RotoGame.Logic.RotoGameManager.MusicScores)reader.ReadInt32();
					(o.musicScores as System.Collections.Generic.List<global::RotoGame.Logic.MapGame.Objects.Map.ChapterScore>).Add(ChapterScore);
					sCount--;
				}
			}
			else
			{
				o.musicScores = null;
			}
			// Four strings end the Map record, the last being MapBgMaterial.
			o.FxBank = reader.ReadString();
			o.MapBg = reader.ReadString();
			o.MapBg2 = reader.ReadString();
			o.MapBgMaterial = reader.ReadString();
		}
	}

	/// <summary>
	/// Handles MapDialog. Its name comes before its list, the opposite order to DialogSpeaker.
	/// </summary>
	public class RotoGame_Logic_MapGame_Objects_MapDialog : Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get { return "RotoGame.Logic.MapGame.Objects.MapDialog"; }
		}

		public override string ShortTypeName
		{
			get { return "MapDialog"; }
		}

		public override object CreateInstance()
		{
			return new global::RotoGame.Logic.MapGame.Objects.MapDialog();
		}

		public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}


		public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::RotoGame.Logic.MapGame.Objects.MapDialog o = obj2Serialize as global::RotoGame.Logic.MapGame.Objects.MapDialog;
			// A null name is written as "" and reads back as "".
			writer.Write(o.dialogName != null ? o.dialogName : "");
			// Same list framing as elsewhere: a flag, a count through a List cast, then the
			// elements.
			writer.Write(o.Lines != null);
			if (o.Lines != null)
			{
				writer.Write((o.Lines as System.Collections.Generic.List<global::RotoGame.Logic.MapGame.Objects.MapDialog.DialogLine>).Count);
				foreach (var item in o.Lines)
				{
					// Each line is written by the DialogLine serializer, reached through the base
					// class.
					base.SerializeObjectField(writer, item);
				}
			}
		}


		public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::RotoGame.Logic.MapGame.Objects.MapDialog o = targetObj as global::RotoGame.Logic.MapGame.Objects.MapDialog;
			// The name is read first to match the write order, and then the Lines list.
			o.dialogName = reader.ReadString();
			if (reader.ReadBoolean())
			{
				o.Lines = new Tomahawk.Serialization.SerialBoost.SerializableList<global::RotoGame.Logic.MapGame.Objects.MapDialog.DialogLine>();
				int sCount = reader.ReadInt32();
				// Lines arrive in the order they were written. A count of zero or less gives an
				// empty list.
				while (sCount > 0)
				{
					global::RotoGame.Logic.MapGame.Objects.MapDialog.DialogLine item = base.DeserializeObjectField<global::RotoGame.Logic.MapGame.Objects.MapDialog.DialogLine>(reader);
					(o.Lines as System.Collections.Generic.List<global::RotoGame.Logic.MapGame.Objects.MapDialog.DialogLine>).Add(item);
					sCount--;
				}
			}
			else
			{
				o.Lines = null;
			}
		}
	}

	/// <summary>
	/// Handles DialogLine as six fields in fixed order: speaker name, state, alignment, text,
	/// sound, flip.
	/// </summary>
	public class RotoGame_Logic_MapGame_Objects_MapDialog_DialogLine : Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get { return "RotoGame.Logic.MapGame.Objects.MapDialog.DialogLine"; }
		}

		public override string ShortTypeName
		{
			get { return "DialogLine"; }
		}

		public override object CreateInstance()
		{
			return new global::RotoGame.Logic.MapGame.Objects.MapDialog.DialogLine();
		}

		public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}


		public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::RotoGame.Logic.MapGame.Objects.MapDialog.DialogLine o = obj2Serialize as global::RotoGame.Logic.MapGame.Objects.MapDialog.DialogLine;
			// The three strings are each written as "" when null, so they read back as "".
			writer.Write(o.speakerName != null ? o.speakerName : "");
			// Both enums are stored as int32 values. state uses the same enum type as
			// SpeakerState.state.
			writer.Write((int)o.state);
			writer.Write((int)o.alignment);
			writer.Write(o.Line != null ? o.Line : "");
			writer.Write(o.Sound != null ? o.Sound : "");
			// Flip is the last field of a DialogLine record.
			writer.Write(o.Flip);
		}


		public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::RotoGame.Logic.MapGame.Objects.MapDialog.DialogLine o = targetObj as global::RotoGame.Logic.MapGame.Objects.MapDialog.DialogLine;
			o.speakerName = reader.ReadString();
			// The ints are cast back to their enums without a range check.
			o.state = (DialogSpeaker.SpeakerStatesNames)reader.ReadInt32();
			o.alignment = (MapDialog.SpeakerAlignment)reader.ReadInt32();
			o.Line = reader.ReadString();
			o.Sound = reader.ReadString();
			o.Flip = reader.ReadBoolean();
		}
	}

	/// <summary>
	/// Handles MapPiece. Only the read side is spelled out here. Its record begins with the same
	/// layout as Map, through PlayRevealSound, and then holds only Rooms.
	/// </summary>
	public class RotoGame_Logic_MapGame_Objects_MapPiece : Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get { return "RotoGame.Logic.MapGame.Objects.MapPiece"; }
		}

		public override string ShortTypeName
		{
			get { return "MapPiece"; }
		}

		public override object CreateInstance()
		{
			return new global::RotoGame.Logic.MapGame.Objects.MapPiece();
		}

		public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}


		public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::RotoGame.Logic.MapGame.Objects.MapPiece o = targetObj as global::RotoGame.Logic.MapGame.Objects.MapPiece;
			// Location, scale and rotation are read exactly as in Map: three, three, then four
			// floats.
			o.DefaultLocation.X = reader.ReadSingle();
			o.DefaultLocation.Y = reader.ReadSingle();
			o.DefaultLocation.Z = reader.ReadSingle();
			o.DefaultScale.X = reader.ReadSingle();
			o.DefaultScale.Y = reader.ReadSingle();
			o.DefaultScale.Z = reader.ReadSingle();
			Microsoft.Xna.Framework.Quaternion DefaultRotation = new Microsoft.Xna.Framework.Quaternion();
			DefaultRotation.X = reader.ReadSingle();
			DefaultRotation.Y = reader.ReadSingle();
			DefaultRotation.Z = reader.ReadSingle();
			DefaultRotation.W = reader.ReadSingle();
			o.DefaultRotation = DefaultRotation;
			// Components and the fields up to Layer follow Map's order field for field.
			if (reader.ReadBoolean())
			{
				o.Components = new Tomahawk.Serialization.SerialBoost.SerializableList<Tomahawk.Runtime.Logic.XComponent>();
				int sCount = reader.ReadInt32();
				while (sCount > 0)
				{
					Tomahawk.Runtime.Logic.XComponent item = base.DeserializeObjectField<Tomahawk.Runtime.Logic.XComponent>(reader);
					(o.Components as System.Collections.Generic.List<Tomahawk.Runtime.Logic.XComponent>).Add(item);
					sCount--;
				}
			}
			else
			{
				o.Components = null;
			}
			global::RotoGame.Logic.PlaneObjectBase.PositionSize positionSize = new global::RotoGame.Logic.PlaneObjectBase.PositionSize();
			positionSize.X = reader.ReadSingle();
			positionSize.Y = reader.ReadSingle();
			positionSize.sizeX = reader.ReadSingle();
			positionSize.sizeY = reader.ReadSingle();
			o.positionSize = positionSize;
			o.materialName = reader.ReadString();
			o.enabledMaterialTexture = reader.ReadString();
			o.disabledMaterialTexture = reader.ReadString();
			o.tintColor.R = reader.ReadByte();
			o.tintColor.G = reader.ReadByte();
			o.tintColor.B = reader.ReadByte();
			o.tintColor.A = reader.ReadByte();
			o.spriteSize = reader.ReadInt32();
			o.spriteA = reader.ReadInt32();
			o.spriteB = reader.ReadInt32();
			o.spriteBlend = reader.ReadSingle();
			o.objName = reader.ReadString();
			o.Layer = (Tomahawk.Runtime.Rendering.RenderManager.Layers)reader.ReadInt32();
			// startupActions uses the same flag, count and elements framing.
			if (reader.ReadBoolean())
			{
				o.startupActions = new Tomahawk.Serialization.SerialBoost.SerializableList<global::RotoGame.Logic.MapGame.Actions.MapObjectAction>();
				int sCount = reader.ReadInt32();
				while (sCount > 0)
				{
					global::RotoGame.Logic.MapGame.Actions.MapObjectAction item = base.DeserializeObjectField<global::RotoGame.Logic.MapGame.Actions.MapObjectAction>(reader);
					(o.startupActions as System.Collections.Generic.List<global::RotoGame.Logic.MapGame.Actions.MapObjectAction>).Add(item);
					sCount--;
				}
			}
			else
			{
				o.startupActions = null;
			}
			// Captions and the reveal-sound flag end the part shared with Map.
			o.Caption = reader.ReadString();
			o.DisabledCaption = reader.ReadString();
			o.PlayRevealSound = reader.ReadBoolean();
			// Rooms holds bare strings, read by ReadString the same way as Map's MapPieces. It is
			// the last field of a MapPiece record.
			if (reader.ReadBoolean())
			{
				o.Rooms = new Tomahawk.Serialization.SerialBoost.SerializableList<string>();
				int sCount = reader.ReadInt32();
				while (sCount > 0)
				{
					string item = reader.ReadString();
					(o.Rooms as System.Collections.Generic.List<string>).Add(item);
					sCount--;
				}
			}
			else
			{
				o.Rooms = null;
			}
		}
	}
}
