/*
 * Converts a PlayerThumbStickDeactEvent to and from a binary stream as two 32-bit integers: the
 * player filter, then the stick. Serialize hands off to SerializeInner, and DeserializeInner reads
 * both values back in the same order onto an instance from CreateInstance.
 */
using RotoGame.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;


namespace BoostSerializers
{
	public class RotoGame_Logic_UI_PlayerThumbStickDeactEvent : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.UI.PlayerThumbStickDeactEvent"; } }
		public override string ShortTypeName { get { return "PlayerThumbStickDeactEvent"; } }
		public override object CreateInstance()
		{
			return new PlayerThumbStickDeactEvent();
		}

		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
		{
			SerializeInner(obj2Serialize, writer );
		}
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
			PlayerThumbStickDeactEvent ptsde = (obj2Serialize as PlayerThumbStickDeactEvent);
			// The filter goes first and the stick second, and DeserializeInner relies on that
			// order.
			writer.Write( (int)(ptsde.PlayerFilter) );
			writer.Write( (int)(ptsde.Stick) );
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			PlayerThumbStickDeactEvent ptsde = (targetObj as PlayerThumbStickDeactEvent);
			// The int is cast without a range check, so values outside the enum are kept as they
			// are.
			ptsde.PlayerFilter = (Tomahawk.Runtime.Logic.UI.XUIScene.PlayerInputFilter)( reader.ReadInt32() );
			// This is the second int in the pair. Reading it first would swap the stick and the
			// filter.
			ptsde.Stick = (Tomahawk.Runtime.Input.InputManager.AnalogSticks)( reader.ReadInt32() );
		}
	}
}
