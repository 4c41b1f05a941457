using RotoGame.Logic.MapGame.Effects;
using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Logic.MapGame
{
    /// <summary>
    /// Runs the map adventure: its debug switch and the effects the map can play.
    /// </summary>
    public class MapManager
    {
        public bool MapDebugOn;
        public SerializableList<MapEffect> mapEffects;
    }
}
