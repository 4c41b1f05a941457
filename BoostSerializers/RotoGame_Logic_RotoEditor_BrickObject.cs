/*
 * Supplies the full and short type names for BrickObject and creates default instances; writing
 * and reading its fields are left to the inherited SerializeInner and DeserializeInner.
 */
using BoostSerializers;
using RotoGame.Logic.RotoEditor;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_RotoEditor_BrickObject : BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "RotoGame.Logic.RotoEditor.BrickObject";
			}
		}

		public override string ShortTypeName
		{
			get
			{
				return "BrickObject";
			}
		}

		public override object CreateInstance()
		{
			return new BrickObject();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}
	}
}
