/*
 * Writes and reads the base XUIControl record: the UIName string, then a flag for whether
 * ChildControls exists, and when it does, the count and each child in list order. The button,
 * image and label serializers open their records with this same layout, so a change here has to be
 * mirrored in them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_UI_XUIControl : BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Logic.UI.XUIControl";
			}
		}

		public override string ShortTypeName
		{
			get
			{
				return "XUIControl";
			}
		}

		public override object CreateInstance()
		{
			return new XUIControl();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			XUIControl xuicontrol = obj2Serialize as XUIControl;
			// A null name is written as an empty string, so it reads back as "".
			writer.Write((xuicontrol.UIName != null) ? xuicontrol.UIName : "");
			writer.Write(xuicontrol.ChildControls != null);
			if (xuicontrol.ChildControls != null)
			{
				writer.Write(xuicontrol.ChildControls.Count);
				using (List<XUIControl>.Enumerator enumerator = xuicontrol.ChildControls.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						XUIControl childControl = enumerator.Current;
						base.SerializeObjectField<XUIControl>(writer, childControl);
					}
				}
			}
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			XUIControl xuicontrol = targetObj as XUIControl;
			xuicontrol.UIName = reader.ReadString();
			if (reader.ReadBoolean())
			{
				xuicontrol.ChildControls = new SerializableList<XUIControl>();
				int num = reader.ReadInt32();
				while (num-- > 0)
				{
					XUIControl item = base.DeserializeObjectField<XUIControl>(reader);
					xuicontrol.ChildControls.Add(item);
				}
				// The early return skips the null assignment below. Only a false flag reaches it,
				// which restores the null that was written.
				return;
			}
			xuicontrol.ChildControls = null;
		}
	}
}
