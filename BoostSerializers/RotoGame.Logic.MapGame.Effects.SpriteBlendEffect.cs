/*
 * Serializes a SpriteBlendEffect as the Target string, SpriteTo as an Int32 and fTimeToBlend as a
 * float, in that order, and DeserializeInner reads the same sequence back.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Effects;

namespace BoostSerializers
{
	public class RotoGame_Logic_MapGame_Effects_SpriteBlendEffect : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.MapGame.Effects.SpriteBlendEffect"; } }

		public override string ShortTypeName { get { return "SpriteBlendEffect"; } }

		public override object CreateInstance()
		{
			 return new global::RotoGame.Logic.MapGame.Effects.SpriteBlendEffect();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			var obj = obj2Serialize as global::RotoGame.Logic.MapGame.Effects.SpriteBlendEffect;
			writer.Write((obj.Target != null) ? obj.Target : "");
			// SpriteTo is read back with ReadInt32 and fTimeToBlend with ReadSingle, so changing
			// either field's type shifts every later read. A null Target still writes an empty
			// string ahead of them.
			writer.Write(obj.SpriteTo);
			writer.Write(obj.fTimeToBlend);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			var obj = targetObj as global::RotoGame.Logic.MapGame.Effects.SpriteBlendEffect;
			obj.Target = reader.ReadString();
			obj.SpriteTo = reader.ReadInt32();
			obj.fTimeToBlend = reader.ReadSingle();
		}
	}
}
