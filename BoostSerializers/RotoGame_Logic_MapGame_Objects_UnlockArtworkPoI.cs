/*
 * Rebuilds an UnlockArtworkPoI from a binary stream by reading its fields in one fixed sequence.
 * The transform and components come first, then the plane sprite data, name, layer and startup
 * actions, then the captions, links and both action lists, and last the visit flags and Target.
 * Every value goes straight into the object CreateInstance supplies, so the byte order must match
 * the stream exactly: moving or dropping one read shifts every field after it.
 */
using Tomahawk.Runtime.Logic;
using RotoGame.Logic;
using RotoGame.Logic.MapGame.Objects;
using Microsoft.Xna.Framework;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Runtime.Rendering;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers {
	public class RotoGame_Logic_MapGame_Objects_UnlockArtworkPoI : BoostSerializer {
		/// <summary>
		/// Writing passes to SerializeInner with the same arguments, so this class adds no write
		/// logic of its own.
		/// </summary>
		public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer) {
			SerializeInner(obj2Serialize, writer);
		}

		/// <summary>
		/// This is the full name of the type that CreateInstance builds, and ShortTypeName is the
		/// same name without its namespace.
		/// </summary>
		public override string TypeName {
			get { return "RotoGame.Logic.MapGame.Objects.UnlockArtworkPoI"; }
		}

		public override string ShortTypeName {
			get { return "UnlockArtworkPoI"; }
		}

		/// <summary>
		/// Fills targetObj in place and returns nothing, so it expects the object that
		/// CreateInstance made.
		/// </summary>
		public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader,
			 object targetObj) {
			var obj2Deserialize = targetObj as UnlockArtworkPoI;
			//UnlockArtworkPoI

			//base stuff
			obj2Deserialize.DefaultLocation.X = reader.ReadSingle();
			obj2Deserialize.DefaultLocation.Y = reader.ReadSingle();
			obj2Deserialize.DefaultLocation.Z = reader.ReadSingle();

			obj2Deserialize.DefaultScale.X = reader.ReadSingle();
			obj2Deserialize.DefaultScale.Y = reader.ReadSingle();
			obj2Deserialize.DefaultScale.Z = reader.ReadSingle();

			// The rotation is built in a local from four singles read in X, Y, Z, W order, then
			// assigned in one step.
			Quaternion tmpValQuaternion_DefaultRotation;
			tmpValQuaternion_DefaultRotation = new Quaternion ();

			tmpValQuaternion_DefaultRotation.X = reader.ReadSingle();
			tmpValQuaternion_DefaultRotation.Y = reader.ReadSingle();
			tmpValQuaternion_DefaultRotation.Z = reader.ReadSingle();
			tmpValQuaternion_DefaultRotation.W = reader.ReadSingle();

			obj2Deserialize.DefaultRotation = tmpValQuaternion_DefaultRotation;
			// A list is stored as a presence flag, then an Int32 count, then that many objects. A
			// false flag gives null and reads no count. A true flag with a count of 0, or any
			// negative count, gives an empty list, so null and empty stay distinct. For example,
			// true followed by 2 reads two XComponents in order.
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

			// __count2 is declared here but only used later, by both the primary and the secondary
			// action lists.
			int __count2;

			PlaneObjectBase.PositionSize tmpValPositionSize_positionSize;
			tmpValPositionSize_positionSize = new PlaneObjectBase.PositionSize ();

			tmpValPositionSize_positionSize.X = reader.ReadSingle();
			tmpValPositionSize_positionSize.Y = reader.ReadSingle();
			tmpValPositionSize_positionSize.sizeX = reader.ReadSingle();
			tmpValPositionSize_positionSize.sizeY = reader.ReadSingle();

			obj2Deserialize.positionSize = tmpValPositionSize_positionSize;

			obj2Deserialize.materialName = reader.ReadString();
			obj2Deserialize.enabledMaterialTexture = reader.ReadString();
			obj2Deserialize.disabledMaterialTexture = reader.ReadString();

			// The tint is four single bytes in R, G, B, A order, each from 0 to 255.
			obj2Deserialize.tintColor.R = reader.ReadByte();
			obj2Deserialize.tintColor.G = reader.ReadByte();
			obj2Deserialize.tintColor.B = reader.ReadByte();
			obj2Deserialize.tintColor.A = reader.ReadByte();

			obj2Deserialize.spriteSize = reader.ReadInt32();
			obj2Deserialize.spriteA = reader.ReadInt32();
			obj2Deserialize.spriteB = reader.ReadInt32();
			obj2Deserialize.spriteBlend = reader.ReadSingle();

			obj2Deserialize.objName = reader.ReadString();
			// The Int32 is cast to the enum without checking that it names a defined layer.
			obj2Deserialize.Layer = (RenderManager.Layers) reader.ReadInt32();
			// Startup actions use the same flag, count and items layout as Components above.
			if ( reader.ReadBoolean() == true ) {
				obj2Deserialize.startupActions = new SerializableList<MapObjectAction>();
				int __count = reader.ReadInt32();
				while (__count > 0) {
					MapObjectAction temp = DeserializeObjectField<MapObjectAction>(reader);
					obj2Deserialize.startupActions.Add(temp);
					__count--;
				}
			}
			else {
				obj2Deserialize.startupActions = null;
			}

			obj2Deserialize.Caption = reader.ReadString();
			obj2Deserialize.DisabledCaption = reader.ReadString();
			obj2Deserialize.PlayRevealSound = reader.ReadBoolean();

			PointOfInterest.PoILinks tmpValPoILinks_Links;
			tmpValPoILinks_Links = new PointOfInterest.PoILinks ();

			// The link names are read up, down, left, right, but the four reference objects after
			// them come right, left, up, down, and the stream depends on exactly this order.
			tmpValPoILinks_Links.linkUp = reader.ReadString();
			tmpValPoILinks_Links.linkDown = reader.ReadString();
			tmpValPoILinks_Links.linkLeft = reader.ReadString();
			tmpValPoILinks_Links.linkRight = reader.ReadString();
			tmpValPoILinks_Links.linkRightRef = DeserializeObjectField<PointOfInterest>(reader);
			tmpValPoILinks_Links.linkLeftRef = DeserializeObjectField<PointOfInterest>(reader);
			tmpValPoILinks_Links.linkUpRef = DeserializeObjectField<PointOfInterest>(reader);
			tmpValPoILinks_Links.linkDownRef = DeserializeObjectField<PointOfInterest>(reader);

			obj2Deserialize.Links = tmpValPoILinks_Links;
			// The primary and secondary action lists follow, primary first, and each has its own
			// presence flag and count.
			if ( reader.ReadBoolean() == true ) {
				obj2Deserialize.primaryActions = new SerializableList<MapObjectAction>();
				__count2 = reader.ReadInt32();
				while (__count2 > 0) {
					MapObjectAction temp2 = DeserializeObjectField<MapObjectAction>(reader);
					obj2Deserialize.primaryActions.Add(temp2);
					__count2--;
				}
			}
			else {
				obj2Deserialize.primaryActions = null;
			}
			if ( reader.ReadBoolean() == true ) {
				obj2Deserialize.secondaryActions = new SerializableList<MapObjectAction>();
				__count2 = reader.ReadInt32();
				while (__count2 > 0) {
					MapObjectAction temp2 = DeserializeObjectField<MapObjectAction>(reader);
					obj2Deserialize.secondaryActions.Add(temp2);
					__count2--;
				}
			}
			else {
				obj2Deserialize.secondaryActions = null;
			}

			// The record ends with the two flags and the Target string.
			obj2Deserialize.bVisited = reader.ReadBoolean();
			obj2Deserialize.bVeryImportantPoi = reader.ReadBoolean();
			obj2Deserialize.Target = reader.ReadString();

		}

		/// <summary>
		/// Returns an empty instance for DeserializeInner to fill.
		/// </summary>
		public override object CreateInstance() {
			return new RotoGame.Logic.MapGame.Objects.UnlockArtworkPoI();
		}
	}
}
