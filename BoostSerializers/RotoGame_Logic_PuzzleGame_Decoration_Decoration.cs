using System;
using System.Collections.Generic;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Timeline;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RotoGame.Logic.PuzzleGame.Decoration;
using Tomahawk.Runtime.Logic;

namespace BoostSerializers
{
    /// <summary>
    /// Stateless; every value passes through method arguments.
    /// </summary>
    public class RotoGame_Logic_PuzzleGame_Decoration_Decoration : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.PuzzleGame.Decoration.Decoration"; }
        }

        public override string ShortTypeName
        {
            get { return "Decoration"; }
        }

        public override object CreateInstance()
        {
            // Returns an empty decoration for DeserializeInner to fill.
            return new RotoGame.Logic.PuzzleGame.Decoration.Decoration();
        }

        public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
        {
            // Adds nothing before the fields, so the stream starts directly with the location.
            SerializeInner( obj2Serialize, writer );
        }

        public override void SerializeInner( object obj2Serialize, EndianBinaryWriter writer )
        {
            RotoGame.Logic.PuzzleGame.Decoration.Decoration target = obj2Serialize as RotoGame.Logic.PuzzleGame.Decoration.Decoration;

            // Vectors are written one float at a time, X then Y then Z, rather than as a single
            // struct.
            writer.Write( target.DefaultLocation.X );
            writer.Write( target.DefaultLocation.Y );
            writer.Write( target.DefaultLocation.Z );
            writer.Write( target.DefaultScale.X );
            writer.Write( target.DefaultScale.Y );
            writer.Write( target.DefaultScale.Z );
            // Rotation is four floats in X, Y, Z, W order, the same order DeserializeInner assigns
            // them.
            writer.Write( target.DefaultRotation.X );
            writer.Write( target.DefaultRotation.Y );
            writer.Write( target.DefaultRotation.Z );
            writer.Write( target.DefaultRotation.W );
            {
                /// Write indicator for [List]
                writer.Write( target.Components != null );

                if ( target.Components != null )
                {
                    // The count comes before the elements so the reader knows how many nested
                    // objects follow. For example, two components write the count 2 and then two
                    // objects.
                    writer.Write( target.Components.Count );

                    foreach ( Tomahawk.Runtime.Logic.XComponent val in target.Components )
                    {
                        // Each component is written as a nested object through the shared field
                        // writer, not as inline values.
                        SerializeObjectField( writer, val );
                    }
                }
            }

            // These ten floats follow the component list, and DeserializeInner reads them back in
            // the same order.
            writer.Write( target.MotorsAnimMaxApperture );
            writer.Write( target.MotorsAnimMaxAngle );
            writer.Write( target.AxesMaxDisplacement );
            writer.Write( target.MotorsAnimDuration );
            writer.Write( target.DisplayAnimSpeed );
            writer.Write( target.CounterAnimSpeed );
            writer.Write( target.ClockMaxAngle );
            writer.Write( target.ClockMinAngle );
            writer.Write( target.ClockworkAnimStandbySpeed );
            writer.Write( target.ClockworkAnimWorkingSpeed );
        }

        /// <summary>
        /// Consumes the stream in exactly the order SerializeInner produces it.
        /// </summary>
        public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
        {
            RotoGame.Logic.PuzzleGame.Decoration.Decoration theTarget = targetObj as RotoGame.Logic.PuzzleGame.Decoration.Decoration;

            // Location and scale floats are assigned straight into the target's vector components.
            theTarget.DefaultLocation.X = reader.ReadSingle();
            theTarget.DefaultLocation.Y = reader.ReadSingle();
            theTarget.DefaultLocation.Z = reader.ReadSingle();
            theTarget.DefaultScale.X = reader.ReadSingle();
            theTarget.DefaultScale.Y = reader.ReadSingle();
            theTarget.DefaultScale.Z = reader.ReadSingle();

            {
                // Struct : Quat

                Microsoft.Xna.Framework.Quaternion field_DefaultLocation = new Microsoft.Xna.Framework.Quaternion();

                // The rotation is built in a local quaternion and assigned to DefaultRotation only
                // after all four floats are read.
                field_DefaultLocation.X = reader.ReadSingle();
                field_DefaultLocation.Y = reader.ReadSingle();
                field_DefaultLocation.Z = reader.ReadSingle();
                field_DefaultLocation.W = reader.ReadSingle();

                theTarget.DefaultRotation = field_DefaultLocation;
            }

            bool hasFieldValue;

            // False sets Components to null. True creates a new list, so any components the object
            // held before are replaced, not merged.
            hasFieldValue = reader.ReadBoolean();
            if ( hasFieldValue )
            {
                theTarget.Components = new SerializableList<Tomahawk.Runtime.Logic.XComponent>();

                int count = reader.ReadInt32();
                // Runs count times; a stored count of 0 yields an empty but non-null list.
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

            // All ten values are floats, so swapping any two lines here or in SerializeInner would
            // exchange their values silently rather than raise an error.
            theTarget.MotorsAnimMaxApperture = reader.ReadSingle();
            theTarget.MotorsAnimMaxAngle = reader.ReadSingle();
            theTarget.AxesMaxDisplacement = reader.ReadSingle();
            theTarget.MotorsAnimDuration = reader.ReadSingle();
            theTarget.DisplayAnimSpeed = reader.ReadSingle();
            theTarget.CounterAnimSpeed = reader.ReadSingle();
            theTarget.ClockMaxAngle = reader.ReadSingle();
            theTarget.ClockMinAngle = reader.ReadSingle();
            theTarget.ClockworkAnimStandbySpeed = reader.ReadSingle();
            theTarget.ClockworkAnimWorkingSpeed = reader.ReadSingle();
        }
    }
}
