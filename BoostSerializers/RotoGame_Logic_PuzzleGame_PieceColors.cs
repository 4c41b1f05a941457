/*
 * Writes and reads a PieceColors object as a fixed run of thirty byte values: ten colours, each
 * stored as R, G and B in that order. The colour order is Black, Blue, Green, Metal, Magent,
 * Multicolor, Orange, Red, Violet, Yellow. CreateInstance supplies the empty object that
 * DeserializeInner then fills, and Serialize forwards straight to SerializeInner. The values
 * written here carry no names, counts or markers, so DeserializeInner must read them in exactly
 * the order SerializeInner wrote them. Adding, removing or reordering a colour in one method
 * without the other shifts every colour after it.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.PuzzleGame;

namespace BoostSerializers
{
    public class RotoGame_Logic_PuzzleGame_PieceColors : BoostSerializer
    {

        public override string TypeName
        {
            get { return "RotoGame.Logic.PuzzleGame.PieceColors"; }
        }

        public override string ShortTypeName
        {
            get { return "PieceColors"; }
        }

        /// <summary>
        /// Gives DeserializeInner a default-constructed object to fill. DeserializeInner then
        /// assigns all ten colour fields, so none of the constructor's colour values survive a
        /// read.
        /// </summary>
        public override object CreateInstance()
        {
            return new RotoGame.Logic.PuzzleGame.PieceColors();
        }

        /// <summary>
        /// No header or type data is added before the payload, so the whole output of this
        /// serializer is the thirty colour bytes.
        /// </summary>
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
             SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            // If obj2Serialize is not a PieceColors, the as cast yields null and the first
            // property access below throws NullReferenceException.
            RotoGame.Logic.PuzzleGame.PieceColors obj = obj2Serialize as RotoGame.Logic.PuzzleGame.PieceColors;


            // Each colour takes three consecutive values. For example, Black fills positions 0 to
            // 2 of this object's output, Blue 3 to 5, and Yellow, the tenth colour, 27 to 29.
            writer.Write((byte)obj.Black.R);
            writer.Write((byte)obj.Black.G);
            writer.Write((byte)obj.Black.B);
            writer.Write((byte)obj.Blue.R);
            writer.Write((byte)obj.Blue.G);
            writer.Write((byte)obj.Blue.B);
            writer.Write((byte)obj.Green.R);
            writer.Write((byte)obj.Green.G);
            writer.Write((byte)obj.Green.B);
            writer.Write((byte)obj.Metal.R);
            writer.Write((byte)obj.Metal.G);
            writer.Write((byte)obj.Metal.B);
            writer.Write((byte)obj.Magent.R);
            writer.Write((byte)obj.Magent.G);
            writer.Write((byte)obj.Magent.B);
            writer.Write((byte)obj.Multicolor.R);
            writer.Write((byte)obj.Multicolor.G);
            writer.Write((byte)obj.Multicolor.B);
            writer.Write((byte)obj.Orange.R);
            writer.Write((byte)obj.Orange.G);
            writer.Write((byte)obj.Orange.B);
            writer.Write((byte)obj.Red.R);
            writer.Write((byte)obj.Red.G);
            writer.Write((byte)obj.Red.B);
            writer.Write((byte)obj.Violet.R);
            writer.Write((byte)obj.Violet.G);
            writer.Write((byte)obj.Violet.B);
            writer.Write((byte)obj.Yellow.R);
            writer.Write((byte)obj.Yellow.G);
            writer.Write((byte)obj.Yellow.B);
        }
        
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            RotoGame.Logic.PuzzleGame.PieceColors obj = targetObj as RotoGame.Logic.PuzzleGame.PieceColors;
            // PieceColor is filled field by field in a local and then assigned as a whole. The
            // compiler accepts reading the unassigned struct local only because R, G and B are all
            // set first.
            PieceColors.PieceColor tmp_obj1;
            tmp_obj1.R = (byte)reader.ReadByte();
            tmp_obj1.G = (byte)reader.ReadByte();
            tmp_obj1.B = (byte)reader.ReadByte();
            // Black is assigned only after its three bytes are consumed. The next three bytes
            // belong to Blue, matching the write order.
            obj.Black = tmp_obj1;
            PieceColors.PieceColor tmp_obj2;
            tmp_obj2.R = (byte)reader.ReadByte();
            tmp_obj2.G = (byte)reader.ReadByte();
            tmp_obj2.B = (byte)reader.ReadByte();
            obj.Blue = tmp_obj2;
            PieceColors.PieceColor tmp_obj3;
            tmp_obj3.R = (byte)reader.ReadByte();
            tmp_obj3.G = (byte)reader.ReadByte();
            tmp_obj3.B = (byte)reader.ReadByte();
            obj.Green = tmp_obj3;
            PieceColors.PieceColor tmp_obj4;
            tmp_obj4.R = (byte)reader.ReadByte();
            tmp_obj4.G = (byte)reader.ReadByte();
            tmp_obj4.B = (byte)reader.ReadByte();
            obj.Metal = tmp_obj4;
            PieceColors.PieceColor tmp_obj5;
            tmp_obj5.R = (byte)reader.ReadByte();
            tmp_obj5.G = (byte)reader.ReadByte();
            tmp_obj5.B = (byte)reader.ReadByte();
            obj.Magent = tmp_obj5;
            PieceColors.PieceColor tmp_obj6;
            tmp_obj6.R = (byte)reader.ReadByte();
            tmp_obj6.G = (byte)reader.ReadByte();
            tmp_obj6.B = (byte)reader.ReadByte();
            obj.Multicolor = tmp_obj6;
            PieceColors.PieceColor tmp_obj7;
            tmp_obj7.R = (byte)reader.ReadByte();
            tmp_obj7.G = (byte)reader.ReadByte();
            tmp_obj7.B = (byte)reader.ReadByte();
            obj.Orange = tmp_obj7;
            PieceColors.PieceColor tmp_obj8;
            tmp_obj8.R = (byte)reader.ReadByte();
            tmp_obj8.G = (byte)reader.ReadByte();
            tmp_obj8.B = (byte)reader.ReadByte();
            obj.Red = tmp_obj8;
            PieceColors.PieceColor tmp_obj9;
            tmp_obj9.R = (byte)reader.ReadByte();
            tmp_obj9.G = (byte)reader.ReadByte();
            tmp_obj9.B = (byte)reader.ReadByte();
            obj.Violet = tmp_obj9;
            PieceColors.PieceColor tmp_obj10;
            tmp_obj10.R = (byte)reader.ReadByte();
            tmp_obj10.G = (byte)reader.ReadByte();
            tmp_obj10.B = (byte)reader.ReadByte();
            // Yellow's bytes are the last three of the run, so after this the reader sits just
            // past this object's thirty bytes.
            obj.Yellow = tmp_obj10;
        }
    }
}
