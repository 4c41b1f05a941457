/*
 * Writes a RotoGame.Storage.UserContent to a binary stream and reads it back. The layout is the
 * version int, then the user-created puzzles as a flagged, counted list, then the high scores as
 * one nested object. The puzzles and the high scores go through the base class's object-field
 * helpers, and DeserializeInner must mirror SerializeInner's order exactly.
 */
using System;
using System.Collections.Generic;
using RotoGame.Storage;

namespace BoostSerializers
{
public class RotoGame_Storage_UserContent : Tomahawk.Serialization.SerialBoost.BoostSerializer
{
	public override string TypeName
	{
		get
		{
			return "RotoGame.Storage.UserContent";
		}
	}

	public override string ShortTypeName
	{
		get
		{
			return "UserContent";
		}
	}

	public override object CreateInstance() 
	{
		return new RotoGame.Storage.UserContent();
	}

	public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer) 
	{
		
		
		SerializeInner(obj2Serialize, writer);
	}

	public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer) 
	{
		RotoGame.Storage.UserContent castedObj = obj2Serialize as RotoGame.Storage.UserContent;
	
		// Here Version comes first, unlike in the SaveGame layout, where it follows the chapter.
		writer.Write(castedObj.Version);
	
		// A null puzzle list writes just false; otherwise true, the count and each puzzle follow.
		// For example, three puzzles give true, 3, then three nested records.
		writer.Write(!(castedObj.UserCreatedPuzzles == null));
		if(!(castedObj.UserCreatedPuzzles == null))
		{
			writer.Write(((global::System.Collections.Generic.List<RotoGame.Storage.UserCreatedPuzzle>)castedObj.UserCreatedPuzzles).Count);
			foreach(RotoGame.Storage.UserCreatedPuzzle tempItem in (global::System.Collections.Generic.List<RotoGame.Storage.UserCreatedPuzzle>)castedObj.UserCreatedPuzzles)
			{
				base.SerializeObjectField<RotoGame.Storage.UserCreatedPuzzle>(writer, tempItem);
			} // end of foreach
		}
		// HighScores gets no presence flag in this method, unlike the list above.
		base.SerializeObjectField<RotoGame.Storage.Highscores>(writer, castedObj.HighScores);
	}

	public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj) 
	{
		RotoGame.Storage.UserContent castedObj = targetObj as RotoGame.Storage.UserContent; 
		castedObj.Version = reader.ReadInt32();
		System.Int32 count;
		if(reader.ReadBoolean())
		{
			castedObj.UserCreatedPuzzles = new Tomahawk.Serialization.SerialBoost.SerializableList<RotoGame.Storage.UserCreatedPuzzle>();
			count = reader.ReadInt32();
			// A count of zero or below yields an empty list.
			while(count > 0)
			{
				RotoGame.Storage.UserCreatedPuzzle tempItem = base.DeserializeObjectField<RotoGame.Storage.UserCreatedPuzzle>(reader);
				((global::System.Collections.Generic.List<RotoGame.Storage.UserCreatedPuzzle>)castedObj.UserCreatedPuzzles).Add(tempItem);
				count--;
			}
		} else {
			// A false flag leaves the property null, replacing any list the target already had.
			castedObj.UserCreatedPuzzles = null;
		}
		// HighScores is read last because it is written last, so moving either call breaks the
		// layout.
		castedObj.HighScores = base.DeserializeObjectField<RotoGame.Storage.Highscores>(reader);
	}
}
}
