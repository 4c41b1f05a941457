/*
 * Registers SplashScreen with SerialBoost under its full and short type names and creates new
 * instances on load. Serialize forwards to SerializeInner, and the write and read steps are
 * inherited from BoostSerializer as they stand.
 */
using RotoGame.Logic.LoadingScreens;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_LoadingScreens_SplashScreen : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.LoadingScreens.SplashScreen"; }
        }

        public override string ShortTypeName
        {
            get { return "SplashScreen"; }
        }

        public override object CreateInstance()
        {
            return new SplashScreen();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }
    }
}
