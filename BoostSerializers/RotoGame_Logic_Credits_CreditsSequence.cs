/*
 * Stores a CreditsSequence as its list of CreditsElement items: a presence flag, a 32-bit count,
 * then each element. Elements are written and read through the base object-field helpers, which
 * handle each element's own layout.
 */
using RotoGame.Logic.Credits;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Credits_CreditsSequence : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Credits.CreditsSequence"; } }
		public override string ShortTypeName { get { return "CreditsSequence"; } }

		public override object CreateInstance()
		{
			return new CreditsSequence();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			CreditsSequence CreditsSequence = obj2Serialize as CreditsSequence;
			// False marks a null list, so DeserializeInner can restore null rather than an empty
			// list. For example, three elements write true, 3, then the three elements.
			writer.Write(!(CreditsSequence.Elements == null));
			if (CreditsSequence.Elements != null)
			{
				writer.Write(CreditsSequence.Elements.Count);
				foreach (CreditsElement Elements in CreditsSequence.Elements)
				{
					base.SerializeObjectField(writer, Elements);
				}
			}
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			CreditsSequence CreditsSequence = targetObj as CreditsSequence;
			if (reader.ReadBoolean())
			{
				CreditsSequence.Elements = new SerializableList<CreditsElement>();
				int Elements = reader.ReadInt32();
				// The loop runs once per stored element. A stored count of 0 or less leaves
				// Elements empty but not null.
				while (Elements > 0)
				{
					CreditsElement value = base.DeserializeObjectField<CreditsElement>(reader);
					CreditsSequence.Elements.Add(value);
					Elements--;
				}
			}
			else
			{
				CreditsSequence.Elements = null;
			}
		}
	}
}
