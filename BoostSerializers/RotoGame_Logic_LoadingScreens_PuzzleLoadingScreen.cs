/*
 * Registers PuzzleLoadingScreen with SerialBoost under its full and short type names and creates
 * fresh instances for loading. Its Serialize passes the object to SerializeInner, and both
 * SerializeInner and DeserializeInner are inherited from BoostSerializer unchanged.
 */
using RotoGame.Logic.LoadingScreens;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_LoadingScreens_PuzzleLoadingScreen : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.LoadingScreens.PuzzleLoadingScreen"; }
        }

        public override string ShortTypeName
        {
            get { return "PuzzleLoadingScreen"; }
        }

        public override object CreateInstance()
        {
            return new PuzzleLoadingScreen();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }
    }
}
