/*
 * Converts a map state to and from a binary stream: a map name string, then an optional list of
 * object states, each passed to the base class's object-field helper. SerializeInner and
 * DeserializeInner must visit the fields in the same order, because the stream carries no field
 * names. A null name is written as an empty string and so reads back as empty. A leading boolean
 * flag keeps a null list distinct from an empty one.
 */
using System;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers {
    public class RotoGame_Storage_MapState : BoostSerializer{
        public override string TypeName {
            get {
                return "RotoGame.Storage.MapState";
            }
        }
    
        public override string ShortTypeName {
            get {
                return "MapState";
            }
        }
    
        public override object CreateInstance() {
            return new global::RotoGame.Storage.MapState();
        }
    
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            // Serialize writes nothing of its own before the fields, so the whole record is what
            // SerializeInner produces.
            SerializeInner(obj2Serialize, writer);
        }
    
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            // The argument must be a MapState; any other type leaves obj null and the first field
            // access throws.
            global::RotoGame.Storage.MapState obj = obj2Serialize  as global::RotoGame.Storage.MapState;

			#region MapName

            
			if (obj.MapName != null) {
				writer.Write(obj.MapName);
			}
			else {
				writer.Write("");
			}
			#endregion
			#region States

			if (obj.States != null) {

				// The flag comes first, then the Int32 count, then each item. Two states give
				// true, 2, item, item; an empty list gives true, 0.
				writer.Write(true);

                //Write the Count and Items
                writer.Write(obj.States.Count);

                foreach (global::RotoGame.Storage.MapObjectState currentItem in obj.States) {
                    base.SerializeObjectField<global::RotoGame.Storage.MapObjectState>(writer, currentItem);
                }

			} else {
				writer.Write(false);
			}

			#endregion
        }
    
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            global::RotoGame.Storage.MapState obj = targetObj as global::RotoGame.Storage.MapState;

			#region MapName

            obj.MapName = reader.ReadString();
			#endregion
			#region States

			if (reader.ReadBoolean()) {

				obj.States = new SerializableList<global::RotoGame.Storage.MapObjectState>();

                //Read Count Items
                int count = reader.ReadInt32();
                // Counts down from the stored count, so 3 reads three states and a zero or
                // negative count leaves an empty list.
                while (count > 0) {

                    global::RotoGame.Storage.MapObjectState newItem;
                    newItem = base.DeserializeObjectField<global::RotoGame.Storage.MapObjectState>(reader);
				
					obj.States.Add(newItem);
                    count--;
                }
			} else {
				obj.States = null;
			}

			#endregion
        }
    
    }
}
