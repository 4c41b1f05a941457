/*
 * Writes and reads a Rotor in two parts. First comes the state inherited from XActor: default
 * location (X, Y, Z), default scale (X, Y, Z), default rotation (X, Y, Z, W), then the Components
 * list as a presence flag, a count and each component. Then come Rotor's own three floats:
 * rotorWidth, pieceScale and PrePuzzleConclusionDuration. The XActor part uses the same layout as
 * the RotorGameBoard serializer's. DeserializeInner consumes the fields in the same order, so both
 * methods must change together.
 */
using System;
using System.Linq;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.PuzzleGame;
using Tomahawk.Runtime.Logic;
using Tomahawk.Runtime;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
using RotoGame.Storage;
using RotoGame.Logic;
using RotoGame.Logic.PuzzleGame.RestartHints;


namespace BoostSerializers
{
    public class RotoGame_Logic_PuzzleGame_Rotor : BoostSerializer
    {

        public override string TypeName
        {
            get { return "RotoGame.Logic.PuzzleGame.Rotor"; }
        }

        public override string ShortTypeName
        {
            get { return "Rotor"; }
        }

        public override object CreateInstance()
        {
            return new RotoGame.Logic.PuzzleGame.Rotor();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
             SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            RotoGame.Logic.PuzzleGame.Rotor obj = obj2Serialize as RotoGame.Logic.PuzzleGame.Rotor;

            Rotor r = obj as Rotor;
            // x is the same object viewed as XActor, through which the inherited default transform
            // and Components are reached.
            Tomahawk.Runtime.Logic.XActor x = r as Tomahawk.Runtime.Logic.XActor;

            // Ten floats are written in a row: three for location, three for scale, four for the
            // rotation quaternion with W last.
            writer.Write((float)x.DefaultLocation.X);
            writer.Write((float)x.DefaultLocation.Y);
            writer.Write((float)x.DefaultLocation.Z);
            writer.Write((float)x.DefaultScale.X);
            writer.Write((float)x.DefaultScale.Y);
            writer.Write((float)x.DefaultScale.Z);
            writer.Write((float)x.DefaultRotation.X);
            writer.Write((float)x.DefaultRotation.Y);
            writer.Write((float)x.DefaultRotation.Z);
            writer.Write((float)x.DefaultRotation.W);
            // The presence flag lets the reader tell a null Components list from an empty one. An
            // empty list writes true and a count of 0.
            writer.Write((bool)(x.Components != null));
            if (x.Components != null)
            {
                writer.Write((int)x.Components.Count);
                foreach (Tomahawk.Runtime.Logic.XComponent tmp_reference in x.Components)
                    SerializeObjectField<Tomahawk.Runtime.Logic.XComponent>(writer, tmp_reference);
            }



            // Rotor's own fields come after the component list. The reader must therefore finish
            // reading every component before it reaches rotorWidth.
            writer.Write((float)r.rotorWidth);
            writer.Write((float)r.pieceScale);
            writer.Write((float)r.PrePuzzleConclusionDuration);
            
        }
        
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            RotoGame.Logic.PuzzleGame.Rotor obj = targetObj as RotoGame.Logic.PuzzleGame.Rotor;

            Rotor r = obj as Rotor;
            Tomahawk.Runtime.Logic.XActor x = r as Tomahawk.Runtime.Logic.XActor;

            // Location and scale components are assigned one by one, in the same X, Y, Z order
            // they were written.
            x.DefaultLocation.X = (float)reader.ReadSingle();
            x.DefaultLocation.Y = (float)reader.ReadSingle();
            x.DefaultLocation.Z = (float)reader.ReadSingle();
            x.DefaultScale.X = (float)reader.ReadSingle();
            x.DefaultScale.Y = (float)reader.ReadSingle();
            x.DefaultScale.Z = (float)reader.ReadSingle();
            // The rotation is assembled in a local Quaternion and assigned as a whole once X, Y, Z
            // and W are set in write order.
            Quaternion tmp_obj1;
            tmp_obj1.X = (float)reader.ReadSingle();
            tmp_obj1.Y = (float)reader.ReadSingle();
            tmp_obj1.Z = (float)reader.ReadSingle();
            tmp_obj1.W = (float)reader.ReadSingle();
            x.DefaultRotation = tmp_obj1;
            // A false flag leaves Components null instead of an empty list.
            if ((bool)reader.ReadBoolean())
            {
                x.Components = new SerializableList<Tomahawk.Runtime.Logic.XComponent>();
                int numElements;
                numElements = (int)reader.ReadInt32();

                // The loop body runs numElements times. For example, a count of 2 reads two
                // components, and a count of zero or less reads none.
                while (numElements-- > 0)
                {
                    Tomahawk.Runtime.Logic.XComponent tmp_obj;
                    tmp_obj = DeserializeObjectField<Tomahawk.Runtime.Logic.XComponent>(reader);
                    x.Components.Add(tmp_obj);
                }
            }
            else
                x.Components = null;

            // These three floats are the last values of a Rotor and are read in the order they
            // were written.
            r.rotorWidth = (float)reader.ReadSingle();
            r.pieceScale = (float)reader.ReadSingle();
            r.PrePuzzleConclusionDuration = (float)reader.ReadSingle();
        }
    }
}
