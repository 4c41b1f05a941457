/*
 * Rebuilds a PlayChallengePoI from a binary stream by reading its fields one after another in a
 * fixed order. DeserializeInner reads no markers between fields, so one field read out of place
 * shifts every value after it. TypeName and ShortTypeName name the type that CreateInstance
 * builds, and writing is handed to the base SerializeInner. Up to bVeryImportantPoi,
 * DeserializeInner reads exactly the same sequence as the PointOfInterest serializer. It then
 * continues with Target, rotorWonActions and the two visited texture names, and reads lists and
 * nested objects through the base DeserializeObjectField.
 */
using Microsoft.Xna.Framework;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    /// <summary>
    /// TypeName, ShortTypeName and CreateInstance in this serializer all name the same
    /// PlayChallengePoI type.
    /// </summary>
    public class RotoGame_Logic_MapGame_Objects_PlayChallengePoI : BoostSerializer
    {
        /// <summary>
        /// This is the namespace-qualified name of the type CreateInstance returns, and
        /// ShortTypeName below is its last segment.
        /// </summary>
        public override string TypeName
        {
            get { return "RotoGame.Logic.MapGame.Objects.PlayChallengePoI"; }
        }
        public override string ShortTypeName
        {
            get { return "PlayChallengePoI"; }
        }
        public override object CreateInstance()
        {
            return new RotoGame.Logic.MapGame.Objects.PlayChallengePoI();
        }
        /// <summary>
        /// This only forwards to the base SerializeInner, so the layout written there has to match
        /// the read order in DeserializeInner below.
        /// </summary>
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            // targetObj must be a PlayChallengePoI or a subtype of it. With any other object the
            // as-cast yields null, and the first field assignment throws NullReferenceException.
            var convObj = targetObj as RotoGame.Logic.MapGame.Objects.PlayChallengePoI;
            convObj.DefaultLocation.X = reader.ReadSingle();
            convObj.DefaultLocation.Y = reader.ReadSingle();
            convObj.DefaultLocation.Z = reader.ReadSingle();
            convObj.DefaultScale.X = reader.ReadSingle();
            convObj.DefaultScale.Y = reader.ReadSingle();
            convObj.DefaultScale.Z = reader.ReadSingle();
            // The rotation is built in a local from four floats read in X, Y, Z, W order, then
            // assigned to DefaultRotation in one step.
            Microsoft.Xna.Framework.Quaternion tempDefaultRotation;
            (tempDefaultRotation) = new Microsoft.Xna.Framework.Quaternion();
            tempDefaultRotation.X = reader.ReadSingle();
            tempDefaultRotation.Y = reader.ReadSingle();
            tempDefaultRotation.Z = reader.ReadSingle();
            tempDefaultRotation.W = reader.ReadSingle();
            convObj.DefaultRotation = tempDefaultRotation;
            // Each list is stored as a boolean presence flag, followed only when true by an Int32
            // count and that many elements. A false flag leaves Components null, reads no count,
            // and goes straight on to the positionSize floats.
            if (reader.ReadBoolean())
            {
                convObj.Components = new SerializableList<Tomahawk.Runtime.Logic.XComponent>();
                // A count of 0 or any negative value skips the loop and leaves an empty, non-null
                // list, while a count of 3 reads three elements in stream order.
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
            // The four floats fill X, Y, sizeX and sizeY, in that order.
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
            // The tint is four single bytes, one per channel, in R, G, B, A order, so each channel
            // ranges from 0 to 255.
            convObj.tintColor.R = reader.ReadByte();
            convObj.tintColor.G = reader.ReadByte();
            convObj.tintColor.B = reader.ReadByte();
            convObj.tintColor.A = reader.ReadByte();
            convObj.spriteSize = reader.ReadInt32();
            convObj.spriteA = reader.ReadInt32();
            convObj.spriteB = reader.ReadInt32();
            convObj.spriteBlend = reader.ReadSingle();
            convObj.objName = reader.ReadString();
            // The Int32 is cast to the layer enum without a range check, so a value that no enum
            // member names is stored as it is.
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
            convObj.Caption = reader.ReadString();
            convObj.DisabledCaption = reader.ReadString();
            convObj.PlayRevealSound = reader.ReadBoolean();
            // Links is filled with four direction names first and then four PointOfInterest
            // references.
            RotoGame.Logic.MapGame.Objects.PointOfInterest.PoILinks tempLinks;
            (tempLinks) = new RotoGame.Logic.MapGame.Objects.PointOfInterest.PoILinks();
            tempLinks.linkUp = reader.ReadString();
            tempLinks.linkDown = reader.ReadString();
            tempLinks.linkLeft = reader.ReadString();
            tempLinks.linkRight = reader.ReadString();
            // The references are read right, left, up, down, which differs from the up, down,
            // left, right order of the names above. Changing either order on one side only would
            // give each direction another direction's value.
            tempLinks.linkRightRef = DeserializeObjectField<RotoGame.Logic.MapGame.Objects.PointOfInterest>(reader);
            tempLinks.linkLeftRef = DeserializeObjectField<RotoGame.Logic.MapGame.Objects.PointOfInterest>(reader);
            tempLinks.linkUpRef = DeserializeObjectField<RotoGame.Logic.MapGame.Objects.PointOfInterest>(reader);
            tempLinks.linkDownRef = DeserializeObjectField<RotoGame.Logic.MapGame.Objects.PointOfInterest>(reader);
            convObj.Links = tempLinks;
            // primaryActions, secondaryActions and rotorWonActions each use the same flag, count
            // and elements layout as Components.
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
            convObj.bVisited = reader.ReadBoolean();
            convObj.bVeryImportantPoi = reader.ReadBoolean();
            // Target and everything after it are the fields read beyond the PointOfInterest
            // sequence, and Target itself is a single string.
            convObj.Target = reader.ReadString();
            if (reader.ReadBoolean())
            {
                convObj.rotorWonActions = new SerializableList<RotoGame.Logic.MapGame.Actions.MapObjectAction>();
                int n4 = reader.ReadInt32();
                while(n4 > 0)
                {
                    RotoGame.Logic.MapGame.Actions.MapObjectAction temp4;
                    temp4 = DeserializeObjectField<RotoGame.Logic.MapGame.Actions.MapObjectAction>(reader);
                    convObj.rotorWonActions.Add((RotoGame.Logic.MapGame.Actions.MapObjectAction)temp4);
                    n4--;
                }
            }
            else
            {
                convObj.rotorWonActions = null;
            }
            // The two visited texture names are the last values this method consumes from the
            // reader.
            convObj.visitedTexture = reader.ReadString();
            convObj.visitedBestTexture = reader.ReadString();
        }
    }
}
