/*
 * Rebuilds a Room from a binary stream, reading fields strictly in sequence, so the stream has to
 * have been written in the same order. From DefaultLocation through PlayRevealSound, it reads the
 * same leading sequence as the PointOfInterest serializer. After that it reads no links and no
 * action lists besides startupActions, and ends with the room's pointsOfInterest list.
 * CreateInstance supplies the empty Room, and Serialize hands writing to the base SerializeInner.
 */
using Microsoft.Xna.Framework;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    /// <summary>
    /// TypeName, ShortTypeName and CreateInstance in this serializer all name Room.
    /// </summary>
    public class RotoGame_Logic_MapGame_Objects_Room : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.MapGame.Objects.Room"; }
        }
        public override string ShortTypeName
        {
            get { return "Room"; }
        }
        public override object CreateInstance()
        {
            return new RotoGame.Logic.MapGame.Objects.Room();
        }
        /// <summary>
        /// Only reading is written out here, and whatever the base SerializeInner writes must line
        /// up with DeserializeInner field for field.
        /// </summary>
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            // A targetObj that is not a Room turns into null here, which makes the next assignment
            // throw NullReferenceException.
            var convObj = targetObj as RotoGame.Logic.MapGame.Objects.Room;
            convObj.DefaultLocation.X = reader.ReadSingle();
            convObj.DefaultLocation.Y = reader.ReadSingle();
            convObj.DefaultLocation.Z = reader.ReadSingle();
            convObj.DefaultScale.X = reader.ReadSingle();
            convObj.DefaultScale.Y = reader.ReadSingle();
            convObj.DefaultScale.Z = reader.ReadSingle();
            // The rotation is filled from four floats in X, Y, Z, W order before being stored.
            Microsoft.Xna.Framework.Quaternion tempDefaultRotation;
            (tempDefaultRotation) = new Microsoft.Xna.Framework.Quaternion();
            tempDefaultRotation.X = reader.ReadSingle();
            tempDefaultRotation.Y = reader.ReadSingle();
            tempDefaultRotation.Z = reader.ReadSingle();
            tempDefaultRotation.W = reader.ReadSingle();
            convObj.DefaultRotation = tempDefaultRotation;
            // A false flag leaves Components null with no count read. A true flag is followed by
            // an Int32 count and that many elements.
            if (reader.ReadBoolean())
            {
                convObj.Components = new SerializableList<Tomahawk.Runtime.Logic.XComponent>();
                // A count of zero or a negative count skips the loop and yields an empty, non-null
                // list.
                int n0 = reader.ReadInt32();
                while(n0 > 0)
                {
                    Tomahawk.Runtime.Logic.XComponent temp0;
                    temp0 = DeserializeObjectField<Tomahawk.Runtime.Logic.XComponent>(reader);
                    convObj.Components.Add((Tomahawk.Runtime.Logic.XComponent)temp0);
                    n0--;
                }
            }
            else
            {
                convObj.Components = null;
            }
            RotoGame.Logic.PlaneObjectBase.PositionSize temppositionSize;
            (temppositionSize) = new RotoGame.Logic.PlaneObjectBase.PositionSize();
            temppositionSize.X = reader.ReadSingle();
            temppositionSize.Y = reader.ReadSingle();
            temppositionSize.sizeX = reader.ReadSingle();
            temppositionSize.sizeY = reader.ReadSingle();
            convObj.positionSize = temppositionSize;
            convObj.materialName = reader.ReadString();
            convObj.enabledMaterialTexture = reader.ReadString();
            convObj.disabledMaterialTexture = reader.ReadString();
            // The tint is four bytes, in R, G, B, A order.
            convObj.tintColor.R = reader.ReadByte();
            convObj.tintColor.G = reader.ReadByte();
            convObj.tintColor.B = reader.ReadByte();
            convObj.tintColor.A = reader.ReadByte();
            convObj.spriteSize = reader.ReadInt32();
            convObj.spriteA = reader.ReadInt32();
            convObj.spriteB = reader.ReadInt32();
            convObj.spriteBlend = reader.ReadSingle();
            convObj.objName = reader.ReadString();
            // The enum cast accepts any Int32, including values that no Layer member names.
            convObj.Layer = (Tomahawk.Runtime.Rendering.RenderManager.Layers)reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                convObj.startupActions = new SerializableList<RotoGame.Logic.MapGame.Actions.MapObjectAction>();
                int n1 = reader.ReadInt32();
                while(n1 > 0)
                {
                    RotoGame.Logic.MapGame.Actions.MapObjectAction temp1;
                    temp1 = DeserializeObjectField<RotoGame.Logic.MapGame.Actions.MapObjectAction>(reader);
                    convObj.startupActions.Add((RotoGame.Logic.MapGame.Actions.MapObjectAction)temp1);
                    n1--;
                }
            }
            else
            {
                convObj.startupActions = null;
            }
            // Caption, DisabledCaption and PlayRevealSound close the part that is shared with
            // PointOfInterest.
            convObj.Caption = reader.ReadString();
            convObj.DisabledCaption = reader.ReadString();
            convObj.PlayRevealSound = reader.ReadBoolean();
            // pointsOfInterest is the last field, using the same flag, count and elements layout
            // as the other lists.
            if (reader.ReadBoolean())
            {
                convObj.pointsOfInterest = new SerializableList<RotoGame.Logic.MapGame.Objects.PointOfInterest>();
                int n2 = reader.ReadInt32();
                while(n2 > 0)
                {
                    RotoGame.Logic.MapGame.Objects.PointOfInterest temp2;
                    // Each entry is read as a nested object field. For example, a count of 4 reads
                    // four objects and keeps them in stream order.
                    temp2 = DeserializeObjectField<RotoGame.Logic.MapGame.Objects.PointOfInterest>(reader);
                    convObj.pointsOfInterest.Add((RotoGame.Logic.MapGame.Objects.PointOfInterest)temp2);
                    n2--;
                }
            }
            else
            {
                convObj.pointsOfInterest = null;
            }
        }
    }
}
