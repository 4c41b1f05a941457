/*
 * Writes and reads a single member of EditorManager, its localization package path, as one string.
 */
using BoostSerializers;
using RotoGame.Logic.RotoEditor;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_RotoEditor_EditorManager : BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "RotoGame.Logic.RotoEditor.EditorManager";
			}
		}

		public override string ShortTypeName
		{
			get
			{
				return "EditorManager";
			}
		}

		public override object CreateInstance()
		{
			return new EditorManager();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			EditorManager editorManager = obj2Serialize as EditorManager;
			// A null path is written as "", so after a round trip the path is an empty string,
			// never null.
			writer.Write((editorManager.LocalizationPackagePath != null) ? editorManager.LocalizationPackagePath : "");
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			EditorManager editorManager = targetObj as EditorManager;
			// Reads the one string that SerializeInner wrote; any field added there must be read
			// here at the same position.
			editorManager.LocalizationPackagePath = reader.ReadString();
		}
	}
}
