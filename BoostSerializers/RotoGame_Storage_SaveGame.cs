/*
 * Writes a RotoGame.Storage.SaveGame to an endian-aware binary stream and reads it back, one field
 * after another in a single fixed order. Serialize only hands off to SerializeInner, and
 * DeserializeInner fills an object such as the one CreateInstance returns. Nested PuzzleResult and
 * MapState items go through the base class's object-field helpers, while strings, enums, ints and
 * bools are written directly. The two methods share no state, so the byte layout is the only
 * contract between them and both must change together.
 */
using System;
using System.Collections.Generic;
using RotoGame.Storage;

namespace BoostSerializers
{
public class RotoGame_Storage_SaveGame : Tomahawk.Serialization.SerialBoost.BoostSerializer
{
	public override string TypeName
	{
		get
		{
			return "RotoGame.Storage.SaveGame";
		}
	}

	public override string ShortTypeName
	{
		get
		{
			return "SaveGame";
		}
	}

	public override object CreateInstance() 
	{
		return new RotoGame.Storage.SaveGame();
	}

	public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer) 
	{
		
		
		SerializeInner(obj2Serialize, writer);
	}

	public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer) 
	{
		// The `as` cast gives null for any other type, so a wrong argument fails with a
		// NullReferenceException at the first field access rather than with an
		// InvalidCastException.
		RotoGame.Storage.SaveGame castedObj = obj2Serialize as RotoGame.Storage.SaveGame;
	
		// Enums are stored as their int value, and DeserializeInner casts the int back without
		// checking that it is a defined GameChapters member.
		writer.Write((int)castedObj.CurrentGameChapter);
	
		writer.Write(castedObj.Version);
	
		// Each list is written as a presence flag, then a count, then its items. A null list
		// writes only false, so null and empty lists stay distinct after a round trip.
		writer.Write(!(castedObj.PuzzleResults == null));
		if(!(castedObj.PuzzleResults == null))
		{
			// The property is cast to List<PuzzleResult>, so it must hold a List or a subclass of
			// it; any other collection type throws here.
			writer.Write(((global::System.Collections.Generic.List<RotoGame.Storage.PuzzleResult>)castedObj.PuzzleResults).Count);
			foreach(RotoGame.Storage.PuzzleResult tempItem in (global::System.Collections.Generic.List<RotoGame.Storage.PuzzleResult>)castedObj.PuzzleResults)
			{
				base.SerializeObjectField<RotoGame.Storage.PuzzleResult>(writer, tempItem);
			} // end of foreach
		}
		// A null string is written as empty, so after reading it comes back as an empty string,
		// not null.
		writer.Write(( castedObj.CurrentMap != null ) ? castedObj.CurrentMap : "");
	
		writer.Write(!(castedObj.MapStates == null));
		if(!(castedObj.MapStates == null))
		{
			writer.Write(((global::System.Collections.Generic.List<RotoGame.Storage.MapState>)castedObj.MapStates).Count);
			foreach(RotoGame.Storage.MapState tempItem in (global::System.Collections.Generic.List<RotoGame.Storage.MapState>)castedObj.MapStates)
			{
				base.SerializeObjectField<RotoGame.Storage.MapState>(writer, tempItem);
			} // end of foreach
		}
		writer.Write(( castedObj.ReentryPoIName != null ) ? castedObj.ReentryPoIName : "");
	
		writer.Write(( castedObj.PendantReveal != null ) ? castedObj.PendantReveal : "");
	
		writer.Write(( castedObj.ChallengePlayed != null ) ? castedObj.ChallengePlayed : "");
	
		writer.Write(( castedObj.PuzzleModeState != null ) ? castedObj.PuzzleModeState : "");
	
		writer.Write(!(castedObj.UnlockedPuzzleGroups == null));
		if(!(castedObj.UnlockedPuzzleGroups == null))
		{
			writer.Write(((global::System.Collections.Generic.List<System.String>)castedObj.UnlockedPuzzleGroups).Count);
			foreach(System.String tempItem in (global::System.Collections.Generic.List<System.String>)castedObj.UnlockedPuzzleGroups)
			{
				// Null entries inside this list are also written as empty strings and read back as
				// empty.
				writer.Write(( tempItem != null ) ? tempItem : "");
	
			} // end of foreach
		}
		writer.Write(!(castedObj.UnlockedArtworks == null));
		if(!(castedObj.UnlockedArtworks == null))
		{
			writer.Write(((global::System.Collections.Generic.List<RotoGame.Storage.SaveGame.Artworks>)castedObj.UnlockedArtworks).Count);
			foreach(RotoGame.Storage.SaveGame.Artworks tempItem in (global::System.Collections.Generic.List<RotoGame.Storage.SaveGame.Artworks>)castedObj.UnlockedArtworks)
			{
				writer.Write((int)tempItem);
			} // end of foreach
		}
		// Example: two medals produce true, the int 2, then each medal's int value in list order.
		writer.Write(!(castedObj.UnlockedMedals == null));
		if(!(castedObj.UnlockedMedals == null))
		{
			writer.Write(((global::System.Collections.Generic.List<RotoGame.Storage.SaveGame.Medals>)castedObj.UnlockedMedals).Count);
			foreach(RotoGame.Storage.SaveGame.Medals tempItem in (global::System.Collections.Generic.List<RotoGame.Storage.SaveGame.Medals>)castedObj.UnlockedMedals)
			{
				writer.Write((int)tempItem);
			} // end of foreach
		}
		// These two flags end the record, so any field appended here must also be read at the end
		// of DeserializeInner.
		writer.Write(castedObj.UsingOldRotor);
		writer.Write(castedObj.UndoUsedInAdventure);
	}

	public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj) 
	{
		// Fields must be read in exactly the order SerializeInner writes them; one step out of
		// place shifts every later read.
		RotoGame.Storage.SaveGame castedObj = targetObj as RotoGame.Storage.SaveGame; 
		castedObj.CurrentGameChapter = (RotoGame.Storage.SaveGame.GameChapters)reader.ReadInt32();
		// Version is only stored; nothing in this method branches on it.
		castedObj.Version = reader.ReadInt32();
		// One count variable is reused by every list below, because each loop runs it down to zero
		// before the next list is read.
		System.Int32 count;
		if(reader.ReadBoolean())
		{
			// A new SerializableList is created and then added to through a List cast, so
			// SerializableList must derive from List.
			castedObj.PuzzleResults = new Tomahawk.Serialization.SerialBoost.SerializableList<RotoGame.Storage.PuzzleResult>();
			count = reader.ReadInt32();
			// A count of zero or below leaves the list empty.
			while(count > 0)
			{
				RotoGame.Storage.PuzzleResult tempItem = base.DeserializeObjectField<RotoGame.Storage.PuzzleResult>(reader);
				((global::System.Collections.Generic.List<RotoGame.Storage.PuzzleResult>)castedObj.PuzzleResults).Add(tempItem);
				count--;
			}
		} else {
			// A false flag sets the property to null and overwrites whatever the target held.
			castedObj.PuzzleResults = null;
		}
		castedObj.CurrentMap = reader.ReadString();
		if(reader.ReadBoolean())
		{
			castedObj.MapStates = new Tomahawk.Serialization.SerialBoost.SerializableList<RotoGame.Storage.MapState>();
			count = reader.ReadInt32();
			while(count > 0)
			{
				RotoGame.Storage.MapState tempItem = base.DeserializeObjectField<RotoGame.Storage.MapState>(reader);
				((global::System.Collections.Generic.List<RotoGame.Storage.MapState>)castedObj.MapStates).Add(tempItem);
				count--;
			}
		} else {
			castedObj.MapStates = null;
		}
		castedObj.ReentryPoIName = reader.ReadString();
		castedObj.PendantReveal = reader.ReadString();
		castedObj.ChallengePlayed = reader.ReadString();
		castedObj.PuzzleModeState = reader.ReadString();
		if(reader.ReadBoolean())
		{
			castedObj.UnlockedPuzzleGroups = new Tomahawk.Serialization.SerialBoost.SerializableList<System.String>();
			count = reader.ReadInt32();
			while(count > 0)
			{
				System.String tempItem = reader.ReadString();
				((global::System.Collections.Generic.List<System.String>)castedObj.UnlockedPuzzleGroups).Add(tempItem);
				count--;
			}
		} else {
			castedObj.UnlockedPuzzleGroups = null;
		}
		if(reader.ReadBoolean())
		{
			castedObj.UnlockedArtworks = new Tomahawk.Serialization.SerialBoost.SerializableList<RotoGame.Storage.SaveGame.Artworks>();
			count = reader.ReadInt32();
			while(count > 0)
			{
				// As with the chapter, unknown ints become unnamed enum values rather than errors.
				RotoGame.Storage.SaveGame.Artworks tempItem = (RotoGame.Storage.SaveGame.Artworks)reader.ReadInt32();
				((global::System.Collections.Generic.List<RotoGame.Storage.SaveGame.Artworks>)castedObj.UnlockedArtworks).Add(tempItem);
				count--;
			}
		} else {
			castedObj.UnlockedArtworks = null;
		}
		if(reader.ReadBoolean())
		{
			castedObj.UnlockedMedals = new Tomahawk.Serialization.SerialBoost.SerializableList<RotoGame.Storage.SaveGame.Medals>();
			count = reader.ReadInt32();
			while(count > 0)
			{
				RotoGame.Storage.SaveGame.Medals tempItem = (RotoGame.Storage.SaveGame.Medals)reader.ReadInt32();
				((global::System.Collections.Generic.List<RotoGame.Storage.SaveGame.Medals>)castedObj.UnlockedMedals).Add(tempItem);
				count--;
			}
		} else {
			castedObj.UnlockedMedals = null;
		}
		castedObj.UsingOldRotor = reader.ReadBoolean();
		castedObj.UndoUsedInAdventure = reader.ReadBoolean();
	}
}
}
