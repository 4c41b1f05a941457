/*
 * Writes a RotoGame.Storage.UserCreatedPuzzle as a flat record of five strings and three flags,
 * and reads it back in the same order: id, solved, deleted, shared, author, title, description,
 * file name. There are no lists or nested objects, so each field maps to exactly one writer call
 * and one reader call.
 */
using RotoGame.Storage;

namespace BoostSerializers
{
public class RotoGame_Storage_UserCreatedPuzzle : Tomahawk.Serialization.SerialBoost.BoostSerializer
{
	public override string TypeName
	{
		get
		{
			return "RotoGame.Storage.UserCreatedPuzzle";
		}
	}

	public override string ShortTypeName
	{
		get
		{
			return "UserCreatedPuzzle";
		}
	}

	public override object CreateInstance() 
	{
		return new RotoGame.Storage.UserCreatedPuzzle();
	}

	public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer) 
	{
		
		
		SerializeInner(obj2Serialize, writer);
	}

	public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer) 
	{
		RotoGame.Storage.UserCreatedPuzzle castedObj = obj2Serialize as RotoGame.Storage.UserCreatedPuzzle;
	
		// Each null string field is written as empty, so any that were null read back as empty
		// strings.
		writer.Write(( castedObj.PuzzleId != null ) ? castedObj.PuzzleId : "");
	
		writer.Write(castedObj.Solved);
	
		writer.Write(castedObj.Deleted);
	
		writer.Write(castedObj.Shared);
	
		writer.Write(( castedObj.Author != null ) ? castedObj.Author : "");
	
		writer.Write(( castedObj.Title != null ) ? castedObj.Title : "");
	
		writer.Write(( castedObj.Description != null ) ? castedObj.Description : "");
	
		writer.Write(( castedObj.FileName != null ) ? castedObj.FileName : "");
	
	}

	public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj) 
	{
		RotoGame.Storage.UserCreatedPuzzle castedObj = targetObj as RotoGame.Storage.UserCreatedPuzzle; 
		// Read order must match the write order exactly, because swapping two string reads
		// silently exchanges their values.
		castedObj.PuzzleId = reader.ReadString();
		castedObj.Solved = reader.ReadBoolean();
		castedObj.Deleted = reader.ReadBoolean();
		castedObj.Shared = reader.ReadBoolean();
		castedObj.Author = reader.ReadString();
		castedObj.Title = reader.ReadString();
		castedObj.Description = reader.ReadString();
		castedObj.FileName = reader.ReadString();
	}
}
}
