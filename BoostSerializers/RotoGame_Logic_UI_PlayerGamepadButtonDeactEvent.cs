/*
 * Converts a PlayerGamepadButtonDeactEvent to and from a binary stream as two 32-bit integers: the
 * player filter first, then the pad button. SerializeInner writes them and DeserializeInner reads
 * them back in the same order into an instance made by CreateInstance.
 */
using RotoGame.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;


namespace BoostSerializers
{
	public class RotoGame_Logic_UI_PlayerGamepadButtonDeactEvent : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.UI.PlayerGamepadButtonDeactEvent"; } }
		public override string ShortTypeName { get { return "PlayerGamepadButtonDeactEvent"; } }
		public override object CreateInstance()
		{
			return new PlayerGamepadButtonDeactEvent();
		}

		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
		{
			SerializeInner(obj2Serialize, writer );
		}
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			PlayerGamepadButtonDeactEvent pgpde = (obj2Serialize as PlayerGamepadButtonDeactEvent);
			// Both enums are written as their underlying ints, so the stored numbers follow the
			// enum member values.
			writer.Write( (int)(pgpde.PlayerFilter) );
			writer.Write( (int)(pgpde.PadButton) );
		}
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			PlayerGamepadButtonDeactEvent pgpde = (targetObj as PlayerGamepadButtonDeactEvent);
			// Reads must keep the write order. Swapping them would put the button value into the
			// player filter.
			pgpde.PlayerFilter = (Tomahawk.Runtime.Logic.UI.XUIScene.PlayerInputFilter)( reader.ReadInt32() );
			// The cast accepts any int, even one that matches no defined button.
			pgpde.PadButton = (Tomahawk.Runtime.Input.InputManager.THGamePadButtons)( reader.ReadInt32() );

		}
	}
}
