/*
 * Writes and reads a RotorGameBoard by storing only the state it inherits from XActor. That state
 * is default location (X, Y, Z), default scale (X, Y, Z), default rotation (X, Y, Z, W), then the
 * Components list as a presence flag, a count and each component. No field declared on
 * RotorGameBoard itself is written or read here. The layout equals the XActor part of the Rotor
 * serializer's output, minus Rotor's three trailing floats. DeserializeInner mirrors the write
 * order exactly.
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
    public class RotoGame_Logic_PuzzleGame_RotorGameBoard : BoostSerializer
    {

        public override string TypeName
        {
            get { return "RotoGame.Logic.PuzzleGame.RotorGameBoard"; }
        }

        public override string ShortTypeName
        {
            get { return "RotorGameBoard"; }
        }

        public override object CreateInstance()
        {
            return new RotoGame.Logic.PuzzleGame.RotorGameBoard();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
             SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            RotoGame.Logic.PuzzleGame.RotorGameBoard obj = obj2Serialize as RotoGame.Logic.PuzzleGame.RotorGameBoard;

            RotorGameBoard r = obj as RotorGameBoard;
            // x views the same board as XActor; every field written below is reached through this
            // base-class reference.
            Tomahawk.Runtime.Logic.XActor x = r as Tomahawk.Runtime.Logic.XActor;

            // Ten floats lead the output: location X, Y, Z, then scale X, Y, Z, then rotation X,
            // Y, Z, W.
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
            // This flag is written before the count so that a null Components list costs only this
            // one boolean, while an empty list writes true and 0.
            writer.Write((bool)(x.Components != null));
            if (x.Components != null)
            {
                // The count precedes the components because the reader uses it as its loop bound.
                // Each component goes through SerializeObjectField, which also supplies the
                // matching read path in DeserializeObjectField.
                writer.Write((int)x.Components.Count);
                foreach (Tomahawk.Runtime.Logic.XComponent tmp_reference in x.Components)
                    SerializeObjectField<Tomahawk.Runtime.Logic.XComponent>(writer, tmp_reference);
            }

        }
        
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            RotoGame.Logic.PuzzleGame.RotorGameBoard obj = targetObj as RotoGame.Logic.PuzzleGame.RotorGameBoard;

            RotorGameBoard r = obj as RotorGameBoard;
            Tomahawk.Runtime.Logic.XActor x = r as Tomahawk.Runtime.Logic.XActor;



            // Location and scale are filled component by component, in the same order they were
            // written.
            x.DefaultLocation.X = (float)reader.ReadSingle();
            x.DefaultLocation.Y = (float)reader.ReadSingle();
            x.DefaultLocation.Z = (float)reader.ReadSingle();
            x.DefaultScale.X = (float)reader.ReadSingle();
            x.DefaultScale.Y = (float)reader.ReadSingle();
            x.DefaultScale.Z = (float)reader.ReadSingle();
            // The rotation is built in a local Quaternion and assigned whole after its four parts
            // are read, X, Y, Z, then W.
            Quaternion tmp_obj1;
            tmp_obj1.X = (float)reader.ReadSingle();
            tmp_obj1.Y = (float)reader.ReadSingle();
            tmp_obj1.Z = (float)reader.ReadSingle();
            tmp_obj1.W = (float)reader.ReadSingle();
            x.DefaultRotation = tmp_obj1;
            // A false flag restores Components as null; a true flag is followed by the element
            // count.
            if ((bool)reader.ReadBoolean())
            {
                x.Components = new SerializableList<Tomahawk.Runtime.Logic.XComponent>();
                int numElements;
                numElements = (int)reader.ReadInt32();
                // The post-decrement loop reads exactly numElements components. For example, a
                // count of 3 reads three and stops when the counter reaches 0, while a count of
                // zero or less reads none.
                while (numElements-- > 0)
                {
                    Tomahawk.Runtime.Logic.XComponent tmp_obj;
                    tmp_obj = DeserializeObjectField<Tomahawk.Runtime.Logic.XComponent>(reader);
                    // Components are appended in read order, so their order matches the list that
                    // was written.
                    x.Components.Add(tmp_obj);
                }
            }
            else
                x.Components = null;
        }
    }
}
