using System;
using System.Collections.Generic;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Timeline;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RotoGame.Logic.PuzzleGame;
using Tomahawk.Runtime.Logic;

namespace BoostSerializers
{
    /// <summary>
    /// Has no fields; each call works only on the object and stream it is given.
    /// </summary>
    public class RotoGame_Logic_PuzzleGame_Piece : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.PuzzleGame.Piece"; }
        }

        public override string ShortTypeName
        {
            get { return "Piece"; }
        }

        public override object CreateInstance()
        {
            // Creates the blank Piece that DeserializeInner populates.
            return new RotoGame.Logic.PuzzleGame.Piece();
        }

        public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
        {
            // The record begins directly with the location floats, with no leading header.
            SerializeInner( obj2Serialize, writer );
        }

        public override void SerializeInner( object obj2Serialize, EndianBinaryWriter writer )
        {
            RotoGame.Logic.PuzzleGame.Piece target = obj2Serialize as RotoGame.Logic.PuzzleGame.Piece;

            // Location and scale are written as separate X, Y, Z floats.
            writer.Write( target.DefaultLocation.X );
            writer.Write( target.DefaultLocation.Y );
            writer.Write( target.DefaultLocation.Z );
            writer.Write( target.DefaultScale.X );
            writer.Write( target.DefaultScale.Y );
            writer.Write( target.DefaultScale.Z );
            // Rotation is written as four floats, X, Y, Z, W.
            writer.Write( target.DefaultRotation.X );
            writer.Write( target.DefaultRotation.Y );
            writer.Write( target.DefaultRotation.Z );
            writer.Write( target.DefaultRotation.W );
            {
                /// Write indicator for [List]
                writer.Write( target.Components != null );

                if ( target.Components != null )
                {
                    // The count precedes the elements. For example, one component writes the count
                    // 1 and then one nested object.
                    writer.Write( target.Components.Count );

                    foreach ( Tomahawk.Runtime.Logic.XComponent val in target.Components )
                    {
                        // Each element is written as a nested object rather than as inline fields.
                        SerializeObjectField( writer, val );
                    }
                }
            }
        }

        public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
        {
            // The read order below is the exact reverse mapping of SerializeInner.
            RotoGame.Logic.PuzzleGame.Piece theTarget = targetObj as RotoGame.Logic.PuzzleGame.Piece;

            // Vector fields are assigned straight into the target, one float each.
            theTarget.DefaultLocation.X = reader.ReadSingle();
            theTarget.DefaultLocation.Y = reader.ReadSingle();
            theTarget.DefaultLocation.Z = reader.ReadSingle();
            theTarget.DefaultScale.X = reader.ReadSingle();
            theTarget.DefaultScale.Y = reader.ReadSingle();
            theTarget.DefaultScale.Z = reader.ReadSingle();

            {
                // Struct : Quat

                Microsoft.Xna.Framework.Quaternion field_DefaultLocation = new Microsoft.Xna.Framework.Quaternion();

                // The quaternion is assembled locally and stored to DefaultRotation once complete.
                field_DefaultLocation.X = reader.ReadSingle();
                field_DefaultLocation.Y = reader.ReadSingle();
                field_DefaultLocation.Z = reader.ReadSingle();
                field_DefaultLocation.W = reader.ReadSingle();

                theTarget.DefaultRotation = field_DefaultLocation;
            }

            bool hasFieldValue;

            // False restores Components as null. True builds a new list, replacing whatever the
            // object held.
            hasFieldValue = reader.ReadBoolean();
            if ( hasFieldValue )
            {
                theTarget.Components = new SerializableList<Tomahawk.Runtime.Logic.XComponent>();

                int count = reader.ReadInt32();
                // Appends exactly count nested components; a count of zero produces an empty,
                // non-null list.
                while ( count > 0 )
                {
                    Tomahawk.Runtime.Logic.XComponent val = DeserializeObjectField<Tomahawk.Runtime.Logic.XComponent>( reader );
                    theTarget.Components.Add( val );
                    count--;
                }
            }
            else
            {
                theTarget.Components = null;
            }
        }
    }
}
