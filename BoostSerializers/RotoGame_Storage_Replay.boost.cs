/*
 * Saves a replay as an author string, a challenge name string and an optional list of replay
 * movements. The list starts with a boolean presence flag, then an Int32 count, and each movement
 * is passed to the base class's object-field helper. Null strings become empty strings in the
 * stream and read back as empty. A null movement list reads back as null, and an empty list reads
 * back as an empty list. Both methods must keep the author, name and list order.
 */
using System;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers {
    public class RotoGame_Storage_Replay : BoostSerializer{
        public override string TypeName {
            get {
                return "RotoGame.Storage.Replay";
            }
        }
    
        public override string ShortTypeName {
            get {
                return "Replay";
            }
        }
    
        public override object CreateInstance() {
            return new global::RotoGame.Storage.Replay();
        }
    
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
    
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            global::RotoGame.Storage.Replay obj = obj2Serialize  as global::RotoGame.Storage.Replay;

			#region Author

            
			if (obj.Author != null) {
				writer.Write(obj.Author);
			}
			else {
				writer.Write("");
			}
			#endregion
			#region ChallengeName

            
			if (obj.ChallengeName != null) {
				writer.Write(obj.ChallengeName);
			}
			else {
				writer.Write("");
			}
			#endregion
			#region Movements

			// Movements are written in the list's enumeration order and added back in stream
			// order, so their sequence is kept across a round trip.
			if (obj.Movements != null) {

				writer.Write(true);

                //Write the Count and Items
                writer.Write(obj.Movements.Count);

                foreach (global::RotoGame.Storage.ReplayMovement currentItem in obj.Movements) {
                    base.SerializeObjectField<global::RotoGame.Storage.ReplayMovement>(writer, currentItem);
                }

			} else {
				writer.Write(false);
			}

			#endregion
        }
    
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            global::RotoGame.Storage.Replay obj = targetObj as global::RotoGame.Storage.Replay;

			#region Author

            obj.Author = reader.ReadString();
			#endregion
			#region ChallengeName

            obj.ChallengeName = reader.ReadString();
			#endregion
			#region Movements

			if (reader.ReadBoolean()) {

				// A new list is built on every true flag, discarding any movements the target held
				// before.
				obj.Movements = new SerializableList<global::RotoGame.Storage.ReplayMovement>();

                //Read Count Items
                int count = reader.ReadInt32();
                // A count of 5 reads five movements; a zero or negative count produces an empty
                // list.
                while (count > 0) {

                    global::RotoGame.Storage.ReplayMovement newItem;
                    newItem = base.DeserializeObjectField<global::RotoGame.Storage.ReplayMovement>(reader);
				
					obj.Movements.Add(newItem);
                    count--;
                }
			} else {
				obj.Movements = null;
			}

			#endregion
        }
    
    }
}
