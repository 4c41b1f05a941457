/*
 * Rebuilds a PointOfInterest from a binary stream by reading its fields one after another in a
 * fixed order, with no markers read between them. Any mismatch with how the data was written
 * therefore misaligns every later field. TypeName and ShortTypeName name the type that
 * CreateInstance constructs, and Serialize forwards to the base SerializeInner. DeserializeInner
 * reads the transform, components, plane placement, appearance, startup actions, captions,
 * directional links, the primary and secondary action lists, and two closing flags. The
 * PlayChallengePoI serializer repeats this sequence field for field before reading its own extra
 * fields.
 */
using Microsoft.Xna.Framework;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    /// <summary>
    /// The names returned here and the instance CreateInstance returns all refer to
    /// PointOfInterest.
    /// </summary>
    public class RotoGame_Logic_MapGame_Objects_PointOfInterest : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.MapGame.Objects.PointOfInterest"; }
        }
        public override string ShortTypeName
        {
            get { return "PointOfInterest"; }
        }
        /// <summary>
        /// This returns a fresh PointOfInterest with no fields set, and DeserializeInner fills it
        /// in.
        /// </summary>
        public override object CreateInstance()
        {
            return new RotoGame.Logic.MapGame.Objects.PointOfInterest();
        }
        /// <summary>
        /// Writing is delegated to the base SerializeInner, whose output has to follow the same
        /// field order that DeserializeInner reads.
        /// </summary>
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            // When targetObj is not a PointOfInterest, the as-cast gives null and the next line
            // throws NullReferenceException.
            var convObj = targetObj as RotoGame.Logic.MapGame.Objects.PointOfInterest;
            // DefaultLocation and then DefaultScale are each read as three floats in X, Y, Z
            // order.
            convObj.DefaultLocation.X = reader.ReadSingle();
            convObj.DefaultLocation.Y = reader.ReadSingle();
            convObj.DefaultLocation.Z = reader.ReadSingle();
            convObj.DefaultScale.X = reader.ReadSingle();
            convObj.DefaultScale.Y = reader.ReadSingle();
            convObj.DefaultScale.Z = reader.ReadSingle();
            Microsoft.Xna.Framework.Quaternion tempDefaultRotation;
            (tempDefaultRotation) = new Microsoft.Xna.Framework.Quaternion();
            tempDefaultRotation.X = reader.ReadSingle();
            tempDefaultRotation.Y = reader.ReadSingle();
            tempDefaultRotation.Z = reader.ReadSingle();
            tempDefaultRotation.W = reader.ReadSingle();
            convObj.DefaultRotation = tempDefaultRotation;
            // A true flag is followed by an Int32 count and then that many components. A false
            // flag sets Components to null and reads nothing more for this list.
            if (reader.ReadBoolean())
            {
                convObj.Components = new SerializableList<Tomahawk.Runtime.Logic.XComponent>();
                int n0 = reader.ReadInt32();
                // A count of zero or below reads no elements and keeps the empty list. For
                // example, a count of 2 calls DeserializeObjectField twice and adds both results
                // in order.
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
            // There is one byte per colour channel, read in R, G, B, A order.
            convObj.tintColor.R = reader.ReadByte();
            convObj.tintColor.G = reader.ReadByte();
            convObj.tintColor.B = reader.ReadByte();
            convObj.tintColor.A = reader.ReadByte();
            // spriteSize, spriteA and spriteB are Int32 values, and spriteBlend that follows is a
            // float.
            convObj.spriteSize = reader.ReadInt32();
            convObj.spriteA = reader.ReadInt32();
            convObj.spriteB = reader.ReadInt32();
            convObj.spriteBlend = reader.ReadSingle();
            convObj.objName = reader.ReadString();
            // The raw Int32 becomes the Layer enum without validation, so an undefined value is
            // stored unchanged.
            convObj.Layer = (Tomahawk.Runtime.Rendering.RenderManager.Layers)reader.ReadInt32();
            // startupActions uses the same optional flag, count and elements layout as Components.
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
            convObj.Caption = reader.ReadString();
            convObj.DisabledCaption = reader.ReadString();
            convObj.PlayRevealSound = reader.ReadBoolean();
            // The four link names are read up, down, left, right, and the links are assigned to
            // Links only after all eight link fields are read.
            RotoGame.Logic.MapGame.Objects.PointOfInterest.PoILinks tempLinks;
            (tempLinks) = new RotoGame.Logic.MapGame.Objects.PointOfInterest.PoILinks();
            tempLinks.linkUp = reader.ReadString();
            tempLinks.linkDown = reader.ReadString();
            tempLinks.linkLeft = reader.ReadString();
            tempLinks.linkRight = reader.ReadString();
            // The object references come in right, left, up, down order, which is not the order of
            // the names above, so the writer must emit them the same way.
            tempLinks.linkRightRef = DeserializeObjectField<RotoGame.Logic.MapGame.Objects.PointOfInterest>(reader);
            tempLinks.linkLeftRef = DeserializeObjectField<RotoGame.Logic.MapGame.Objects.PointOfInterest>(reader);
            tempLinks.linkUpRef = DeserializeObjectField<RotoGame.Logic.MapGame.Objects.PointOfInterest>(reader);
            tempLinks.linkDownRef = DeserializeObjectField<RotoGame.Logic.MapGame.Objects.PointOfInterest>(reader);
            convObj.Links = tempLinks;
            // primaryActions and then secondaryActions follow, each an optional list with its own
            // flag and count.
            if (reader.ReadBoolean())
            {
                convObj.primaryActions = new SerializableList<RotoGame.Logic.MapGame.Actions.MapObjectAction>();
                int n2 = reader.ReadInt32();
                while(n2 > 0)
                {
                    RotoGame.Logic.MapGame.Actions.MapObjectAction temp2;
                    temp2 = DeserializeObjectField<RotoGame.Logic.MapGame.Actions.MapObjectAction>(reader);
                    convObj.primaryActions.Add((RotoGame.Logic.MapGame.Actions.MapObjectAction)temp2);
                    n2--;
                }
            }
            else
            {
                convObj.primaryActions = null;
            }
            if (reader.ReadBoolean())
            {
                convObj.secondaryActions = new SerializableList<RotoGame.Logic.MapGame.Actions.MapObjectAction>();
                int n3 = reader.ReadInt32();
                while(n3 > 0)
                {
                    RotoGame.Logic.MapGame.Actions.MapObjectAction temp3;
                    temp3 = DeserializeObjectField<RotoGame.Logic.MapGame.Actions.MapObjectAction>(reader);
                    convObj.secondaryActions.Add((RotoGame.Logic.MapGame.Actions.MapObjectAction)temp3);
                    n3--;
                }
            }
            else
            {
                convObj.secondaryActions = null;
            }
            // bVisited and bVeryImportantPoi are one boolean each and end this type's sequence.
            convObj.bVisited = reader.ReadBoolean();
            convObj.bVeryImportantPoi = reader.ReadBoolean();
        }
    }
}
