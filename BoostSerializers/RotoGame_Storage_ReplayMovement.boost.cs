/*
 * Stores one replay step as a single-precision elapsed time followed by its movement type as an
 * Int32. The read order matches the write order: ReadSingle for the time, then ReadInt32 cast to
 * MovementType. The cast accepts any integer, so a movement number with no named member is kept
 * rather than rejected.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers {
    public class RotoGame_Storage_ReplayMovement : BoostSerializer{
        public override string TypeName {
            get {
                return "RotoGame.Storage.ReplayMovement";
            }
        }
    
        public override string ShortTypeName {
            get {
                return "ReplayMovement";
            }
        }
    
        public override object CreateInstance() {
            return new global::RotoGame.Storage.ReplayMovement();
        }
    
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
    
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            global::RotoGame.Storage.ReplayMovement obj = obj2Serialize  as global::RotoGame.Storage.ReplayMovement;

			#region TimeElapsed

            // Read back with ReadSingle, so the elapsed time must stay a float in the stream,
            // written before the movement.
            writer.Write(obj.TimeElapsed);
			#endregion
			#region Movement

            writer.Write((int) obj.Movement);
			#endregion
        }
    
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            global::RotoGame.Storage.ReplayMovement obj = targetObj as global::RotoGame.Storage.ReplayMovement;

			#region TimeElapsed

            obj.TimeElapsed = reader.ReadSingle();
			#endregion
			#region Movement

            // Renumbering MovementType members changes how movements in saved replays are decoded.
            obj.Movement = (global::RotoGame.Storage.MovementType) reader.ReadInt32();
			#endregion
        }
    
    }
}
