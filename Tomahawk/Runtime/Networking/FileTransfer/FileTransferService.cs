using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Net;
using Tomahawk.Runtime.Console;
using Microsoft.Xna.Framework.Graphics;
using System.IO;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Runtime.Threading;
using Ionic.Zlib;

namespace Tomahawk.Runtime.Networking.FileTransfer
{
	public class FileTransferService : NetworkService
	{
		#region Public Definitions

		public enum FileTransferStates
		{
			Idle,
			LocalFileListSend,
			LocalFileListSending,
			WaitingForRemoteFileList,
			WaitingForWantedFileList,
			WantedFileListSending,
			WaitingForWantedFiles,
			RequestedFilePreparation,
			RequestedFileSending,
			Finished,
			Finishing,
			Aborted
		}

		/* worker mode of this file transfer request:
		 * server when the invitation was sent out by the local party, and client when we are the invitee */
		public enum WorkModes { Server, Client };

		public enum GameTypes
		{
			FileTransfer = 5
		}

		public abstract class BaseFileList
		{
			[XmlElement("Files")]
			public SerializableList<FileDescriptor> Files = new SerializableList<FileDescriptor>();
            [XmlIgnore]
			public Dictionary<string,FileDescriptor> FileDictionary = new Dictionary<string,FileDescriptor>();
		}

		public class FileList : BaseFileList
		{
		}

		public class WantedFileList : BaseFileList
		{
		}

		public class FileDescriptor
		{
			[XmlAttribute("name")]
			public string FileName;
			[XmlAttribute("category")]
			public string Category;
			[XmlAttribute("value")]
			public string ComparableValue;
		}

		#endregion

		// properties
		private FileTransferStates currentFileTransferState = FileTransferStates.Idle;
		private FileList localFileList;
		private FileList remoteFileList;

		//sending timing
		private float sendInterval = 0.1f;
		private float sendIntervalElapsed = 0;
		private float finishingTime = 1.5f;
		private float finishingTimeLeft;

		//sending objects
		private PacketWriter packectWriter;
		/// <summary>
		/// Each packet carries two bools plus this many bytes, and both sides must use the same
		/// value.
		/// </summary>
		private int chunkSize = 32; // Lidgren's ReliableInOrderedChannel limits the payload size to a maximum of 256 bytes, so we can configure this as smaller
		private byte[] compressedObjectBuffer; // our preparedFiles will end up compressed here, ready to be sent
		private int compressedObjectBufferPosition;
		private byte[] fileChunk; // one chunk of the object will be sent at a time, in fileChunk
		private bool firstChunk;

		//receiving objects
		private PacketReader packetReader;
		/// <summary>
		/// Upper bound on one received compressed object, padding included.
		/// </summary>
		private int receivedFileMaxSize = 16384;
		private byte[] receivedFileBuffer; // we collect our chunks in here
		private byte[] receivedChunk; // we put a raw chunk data here
		private int receivedFilePos; // where is the current insert point (chunk by chunk)
		private int totalChunks; // how many chunks we've collected up to now

		#region FileTransfer delegates and events
		public event OtherPartyDelegate OnOtherPartyConnection;
		public event FileListDelegate OnFileListReceived;
		public event FileReceivedDelegate OnFileReceived;
		public event FileComparisonDelegate OnFileOfferedCompare;
		public event FileInterestDelegate OnFileOffered;
		public event GameSelectionDelegate OnSelectGameToJoin;
		public event FileRequestDelegate OnFileRequested;
		public event FinishDelegate OnTransferFinished;
		#endregion

		/* as we get the file list from the other party, we finish it up in here.
		 * We then offer the user to take our pick and also prepare the list of chosen files to be sent off a response to this. */
		private WantedFileList localWantedFiles;

		/* as the other party replies to our file list and tells us what files they've picked, we collect them here and return
		 * the message of as-soon-as-ready and the actual file objects as they are done being prepared. */
		private WantedFileList remoteWantedFiles;

		/* as we receive a request for file transfer and start preparing them, we use a Thread to do so - not to chained the game, cause generating files might take
		 * a while, i.e if we need to create a 3D file about a fractal or a terrain in real-time. */
		private FilePackage preparedPackage;
		private bool preparedPackageDone;
		private ManagedThread packageThread;
		private ThreadTask packageThreadTask;

		protected override NetworkSessionProperties getNetworkSessionProperties()
		{
			NetworkSessionProperties properties = new NetworkSessionProperties();
			properties[0] = (int)GameTypes.FileTransfer;

			return properties;
		}

		/// <summary>
		/// File transfer is a game that requires one local gamer that wants to send a file, and one remote gamer that will receive it, so just 2 participants
		/// </summary>
		protected override void getConfigGamers(out int maxLocalGamers, out int privateGamerSlots, out int maxGamers)
		{
			maxGamers = 2; // only two, as this is a file transfer that is only targeted at two parties
			maxLocalGamers = 1; // we can have more than one local gamer, but in this demonstration we only require one
			privateGamerSlots = 0; // and none of which shall be privately reserved - i.e. for our friends.
		}

		public FileTransferService()
		{
			packetReader = new PacketReader();
			receivedFileBuffer = new byte[receivedFileMaxSize];
			utilClearReceivedFileBuffer();
			receivedChunk = new byte[chunkSize];
		}

		public FileTransferStates CurrentFileTransferState
		{
			get
			{
				return currentFileTransferState;
			}
		}

		protected void changeFileTransferState(FileTransferStates newState)
		{
			
			ConsoleComponent.WriteLine("FileTranser state changed to: " + newState.ToString(), Color.White);

			// Every state change wipes the receive buffer, so any partly received object is
			// discarded.
			utilClearReceivedFileBuffer();
			 
			switch (newState)
			{
				case FileTransferStates.Finishing:

					// Only the host ends the game. Both sides then wait finishingTime seconds in
					// Finishing before disposing the session, so the last packets can still
					// arrive.
					if (currentNetSession.IsHost)
					{
						// in theory we are the last to know that we're done with file transfers, so tell everyone to leave now
						if (currentNetSession.SessionState == NetworkSessionState.Playing)
						{
							try
							{
								currentNetSession.EndGame();
							}
							catch (Exception ex)
							{
								handleNetworkingException(ex);
							}
						}
					}

					finishingTimeLeft = finishingTime;
					break;

				case FileTransferStates.Finished:
					disposeSession();
					break;

				case FileTransferStates.Aborted:
					disposeSession();
					break;
			}

			currentFileTransferState = newState;
		}

		#region Utilities

		private void utilClearReceivedFileBuffer()
		{
			for (int i = 0; i < receivedFileMaxSize; i++)
				receivedFileBuffer[i] = 0;
		}

		#endregion

		#region Local File list

		public void FileListReset()
		{
			if (localFileList != null)
			{
				localFileList.FileDictionary.Clear();
				localFileList.Files.Clear();
			}

			localFileList = createFileList();
		}

		protected virtual FileList createFileList()
		{
			return new FileList();
		}

		protected virtual Type getFileListType()
		{
			return typeof(FileList);
		}

		protected virtual string getFileListSType()
		{
			return "FileList";
		}

		public void FileListAdd(String fileName, string category, string value)
		{
			FileDescriptor fd = new FileDescriptor();
			fd.FileName = fileName;
			fd.Category = category;
			fd.ComparableValue = value;
			
			localFileList.Files.Add(fd);
			localFileList.FileDictionary.Add(fd.Category + "@" + fd.FileName, fd);
		}

		public FileDescriptor GetLocalFile(string Category, string Id)
		{
			FileDescriptor fd = null;
			localFileList.FileDictionary.TryGetValue(Category + "@" + Id, out fd);

			return fd;
		}
		#endregion

		#region OnUpdateSend

		public override void OnUpdateSend(float elapsedTime)
		{
			base.OnUpdateSend(elapsedTime);

			switch (currentFileTransferState)
			{
				case FileTransferStates.Idle:
					return;

				// Finishing is counted down both here and in OnUpdateLobby, so the session ends
				// whether it is still playing or has returned to the lobby.
				case FileTransferStates.Finishing: // send the final state and wait for everything to finish
					finishingTimeLeft -= elapsedTime;
					if (finishingTimeLeft <= 0)
					{
						changeFileTransferState(FileTransferStates.Finished);
						if (OnTransferFinished != null)
							OnTransferFinished();
					}
					return;

				// FILERANSFER SERVER WORKFLOW
				case FileTransferStates.LocalFileListSend: // prepare our local file list as an object and send it immediatly
					prepareSendFile(localFileList);
					changeFileTransferState(FileTransferStates.LocalFileListSending);
					return;

				// send parts of the preapared object data over
				case FileTransferStates.LocalFileListSending:
				case FileTransferStates.WantedFileListSending:
				case FileTransferStates.RequestedFileSending:

					sendIntervalElapsed += elapsedTime;

					// At most one 32-byte chunk goes out every 0.1 seconds, so about 320 bytes per
					// second. A full 16384-byte buffer takes roughly 51 seconds.
					if (sendIntervalElapsed > sendInterval)
					{
						sendIntervalElapsed = 0;

						try
						{
							sendFileChunk();
						}
						catch (Exception ex)
						{
							handleNetworkingException(ex);
						}
					}

					return;

				case FileTransferStates.RequestedFilePreparation: // we have a thread that prepares the requested FilePackage, until it's done, we stay down here

					// preparedPackageDone is set by the package thread. The package is only
					// serialized after that flag turns true.
					if (preparedPackageDone)
					{
						prepareSendFile(preparedPackage); // prepare the file package object and check when it's done to start our sending process
						changeFileTransferState(FileTransferStates.RequestedFileSending);
					}
					return;

				case FileTransferStates.WaitingForRemoteFileList: // we haven't sent our own file list yet, as we're waiting for a connection or so
					return;

				case FileTransferStates.WaitingForWantedFileList: // we've sent our file list, but we haven't received the remote wanted files list yet
				case FileTransferStates.WaitingForWantedFiles: // we've offered our wanted files, but haven't gotten any data for sending it yet
					return;

				case FileTransferStates.Finished:
					return;
			}
		}

		private void copyStream(Stream src, Stream dest)
		{
			byte[] buffer = new byte[1024];
			int len = src.Read(buffer, 0, buffer.Length);
			while (len > 0)
			{
				dest.Write(buffer, 0, len);
				len = src.Read(buffer, 0, buffer.Length);
			}
			dest.Flush();
		}

		private void prepareSendFile(object fileObject)
		{
			//Prepare the object - serialize it, get the raw buffer, and just send it over until the other party senses end of file
			
			// delicately serialize the object into a memory stream
			MemoryStream serializedStream = SerialBoost.Instance.Serialize(fileObject);
			// GetBuffer returns the whole internal buffer, which may include unused zero bytes
			// after the serialized data. These are compressed along with it and later trimmed on
			// the receiving side by the closing-tag search.
			byte[] localFileListBuffer = serializedStream.GetBuffer();
			
			serializedStream.Close();

			// compress the serialized object
			MemoryStream outStream = new MemoryStream(localFileListBuffer);
			MemoryStream inStream = new MemoryStream();
			ZlibStream compressor = new ZlibStream(inStream, CompressionMode.Compress, CompressionLevel.BestCompression);

				copyStream(outStream, compressor);

			// The compressor must be closed before reading inStream, otherwise the final
			// compressed block is not yet written.
			compressor.Close();
			outStream.Dispose();
			outStream = null;
			localFileListBuffer = null;

			// The compressed result is sent by sendFileChunk over later update ticks, so it must
			// stay unchanged until objectOver.
			compressedObjectBuffer = inStream.ToArray();

			// using a buffer, we need to send over the compressed object one chunk at a time. we do so from a while loop, sending a next chunk of size chunkSize within sendInterval.
			compressedObjectBufferPosition = 0;
			fileChunk = new byte[chunkSize];

			packectWriter = new PacketWriter();

			firstChunk = true;

			ConsoleComponent.WriteLine("File prepared to be sent to: " + currentNetSession.Host.Gamertag, Color.White);
		}

		private void sendFileChunk()
		{
			bool objectOver = false;
			
			// copy our chunkSized part of the compressed object
			for (int i = compressedObjectBufferPosition; i < compressedObjectBufferPosition + chunkSize; i++)
				if (i < compressedObjectBuffer.Length)
					fileChunk[i - compressedObjectBufferPosition] = compressedObjectBuffer[i];
				else
				{
					fileChunk[i - compressedObjectBufferPosition] = 0;
					objectOver = true;
				}

			// The position always moves forward by a full chunkSize, so a 70-byte buffer is sent
			// as three 32-byte chunks (0-31, 32-63, 64-95), and the third carries 26 zero bytes.
			compressedObjectBufferPosition += chunkSize;
			
			// package it
			packectWriter.Write(firstChunk);
			if (firstChunk)
				firstChunk = false;
			packectWriter.Write(objectOver);
			packectWriter.Write(fileChunk);

			if (currentNetSession.IsHost) // server sends all chunks to the other party
			{
				LocalNetworkGamer localGamer = currentNetSession.LocalGamers[0];
				localGamer.SendData(packectWriter, SendDataOptions.ReliableInOrder, currentNetSession.RemoteGamers[0]);
			}
			else // client sends all the chunks to the host
			{
				LocalNetworkGamer localGamer = currentNetSession.LocalGamers[0];
				localGamer.SendData(packectWriter, SendDataOptions.ReliableInOrder, currentNetSession.Host);
			}

			// change the work mode only when the object has been sent.
			if (objectOver)
			{
				// After the last chunk, the next state depends on which object was sent and on
				// whether this side hosts. The host starts its own file list after the client's
				// exchange, and the client finishes after receiving the host's package.
				switch (currentFileTransferState)
				{
					case FileTransferStates.LocalFileListSending:
						changeFileTransferState(FileTransferStates.WaitingForWantedFileList);
						break;

					case FileTransferStates.WantedFileListSending:
						// When nothing is wanted, no files will arrive, so the exchange moves
						// straight to the next round (host) or to finishing (client).
						if (localWantedFiles.Files.Count > 0)
							changeFileTransferState(FileTransferStates.WaitingForWantedFiles);
						else
						{
							if (currentNetSession.IsHost)
								changeFileTransferState(FileTransferStates.LocalFileListSend);
							else
								changeFileTransferState(FileTransferStates.Finishing);
						}
						break;

					case FileTransferStates.RequestedFileSending:
						
						if (currentNetSession.IsHost)
							changeFileTransferState(FileTransferStates.Finishing);
						else
							changeFileTransferState(FileTransferStates.WaitingForRemoteFileList);

						break;
				}
			}
		}

		#endregion

		#region OnUpdateReceive

		public override void OnUpdateReceive(float elapsedTime)
		{
			base.OnUpdateReceive(elapsedTime);

			switch (currentFileTransferState)
			{
				case FileTransferStates.Idle:
				case FileTransferStates.LocalFileListSend:
				case FileTransferStates.LocalFileListSending:
				case FileTransferStates.RequestedFilePreparation:
				case FileTransferStates.WantedFileListSending:
				case FileTransferStates.RequestedFileSending:
				case FileTransferStates.Finishing:
				case FileTransferStates.Finished:
				    return;

				case FileTransferStates.WaitingForRemoteFileList:
				case FileTransferStates.WaitingForWantedFileList:
				case FileTransferStates.WaitingForWantedFiles:

					try
					{
						receiveFileChunk();
					}
					catch (Exception ex)
					{
						handleNetworkingException(ex);
					}
				return;

			}
		}

		private void receiveFileChunk()
		{

			foreach (LocalNetworkGamer gamer in currentNetSession.LocalGamers)
			{
				if (gamer.IsDataAvailable)
				{
					NetworkGamer sender = null;

					gamer.ReceiveData(packetReader, out sender);

					// Only packets from the other party are parsed. Local loopback packets are
					// read and dropped.
					if (!sender.IsLocal)
					{
						/* if we've reseived local data, process it accordingly to our work mode */
						bool isFirstChunk = packetReader.ReadBoolean();
						bool isLastChunk = packetReader.ReadBoolean();
						packetReader.Read(receivedChunk, 0, chunkSize);
						// A first-chunk flag resets the write position, so a new object overwrites
						// whatever partial object was being collected.
						if (isFirstChunk)
						{
							receivedFilePos = 0;
							totalChunks = 0;
						}

						// Rejects a chunk that would write past the end of the 16384-byte receive
						// buffer. With chunkSize 32 that allows at most 512 chunks per object.
						if (receivedFilePos < 0 || receivedFilePos + chunkSize > receivedFileMaxSize)
							throw new Exception("Received file exceeds the maximum transfer size!");

						for (int i = 0; i < chunkSize; i++)
							receivedFileBuffer[i + receivedFilePos] = receivedChunk[i];

						totalChunks++;
						receivedFilePos += chunkSize;

						if (isLastChunk)
						{
							// The size passed is every collected chunk including padding.
							// processReceivedData trims the zeros.
							processReceivedData(receivedFileBuffer, totalChunks * chunkSize);
						}
					}
				}
			}

		}

		private void processReceivedData(byte[] data, int size)
		{
			// Trailing zero bytes are dropped before decompressing, because the last chunk is
			// padded with zeros up to chunkSize. A compressed stream that really ends in zero
			// bytes would lose them here as well.
			int i = Math.Min(size, data.Length) - 1;
			for (; i >= 0 && data[i] == 0; i--) ;
			i++;

			MemoryStream compressedObjectSource = new MemoryStream(data, 0, i);
			MemoryStream deCompressedObjectDestination = new MemoryStream();
			ZlibStream decompressor = new ZlibStream(deCompressedObjectDestination, CompressionMode.Decompress);

			copyStream(compressedObjectSource, decompressor);

			string receivedFileListText = Encoding.UTF8.GetString(deCompressedObjectDestination.GetBuffer(), 0, (int)deCompressedObjectDestination.Length);

			try
			{
				decompressor.Close();
				decompressor = null;
			}
			catch
			{
			}
			
			compressedObjectSource.Dispose();
			compressedObjectSource = null;

			utilClearReceivedFileBuffer();

			//first extract ourselves a first clean list
			int start = receivedFileListText.IndexOf('>');
			int typeEndPos = receivedFileListText.IndexOf('<', start);
			int typeSepPos = receivedFileListText.IndexOf(' ', typeEndPos);
			string transferObjectType = receivedFileListText.Substring(typeEndPos + 1, typeSepPos - typeEndPos - 1);
			string endTag = string.Format("</{0}>", transferObjectType);
			int endPos = typeEndPos;
			int maxEndPos = 0;
			// Finds the last occurrence of the closing root tag and cuts everything after it. This
			// drops leftover bytes decoded from buffer padding. When the loop ends, endPos is -1,
			// which never exceeds maxEndPos.
			while (endPos != -1)
			{
				endPos = receivedFileListText.IndexOf(endTag, endPos + 1);
				if (endPos >= maxEndPos)
					maxEndPos = endPos;
			}

			var trimmedCount = maxEndPos + endTag.Length;
			// An object with nothing inside, such as an empty wanted list, is written as one
			// self-closing root tag without a closing tag.
			if (maxEndPos == 0)
				trimmedCount = receivedFileListText.IndexOf("/>", typeEndPos) + 2;

			string trimmedList = receivedFileListText.Substring(0, trimmedCount);

			// deserialize the list here so it can be accessed remotely
            Byte[] trimmedListBuffer = Encoding.UTF8.GetBytes(trimmedList);
			MemoryStream serializedStream = new MemoryStream(trimmedListBuffer, false);

			// The file list type name comes from getFileListSType, so a subclass that overrides
			// createFileList must also override both name and type getters, or its list falls
			// through to the unrecognized-type exception.
			if (transferObjectType == getFileListSType())
			{
				remoteFileList = (FileList)SerialBoost.Instance.Deserialize(getFileListType(), serializedStream);
				serializedStream.Close();
				ConsoleComponent.WriteLine(string.Format("File List received, containing {0} file descriptions.", remoteFileList.Files.Count), Color.White);

				processLocalWantedFiles(); // now that we have the remote list, check off what from it we want, and send that list to the remote gamer
			}
			else if (transferObjectType == "WantedFileList")
			{
				WantedFileList f = (WantedFileList)SerialBoost.Instance.Deserialize(typeof(WantedFileList), serializedStream);
				
				serializedStream.Close();
				
				ConsoleComponent.WriteLine(string.Format("Received a list of {0} wanted files.", f.Files.Count), Color.White);

				processRemoteWantedFileList(f); // this tells us what files the remote party wants off our local file list
			}
			else if (transferObjectType == "FilePackage")
			{
				FilePackage fp = (FilePackage)SerialBoost.Instance.Deserialize(typeof(FilePackage), serializedStream);

				serializedStream.Close();

				foreach (FilePackage.PackagedFile pf in fp.FileList)
				{
					if (OnFileReceived != null)
						OnFileReceived(pf.FileData, pf.FileType);
				}

				// Mirrors the sender side: the host continues by offering its own list, and the
				// client ends the session.
				if (currentNetSession.IsHost)
					changeFileTransferState(FileTransferStates.LocalFileListSend);
				else
					changeFileTransferState(FileTransferStates.Finishing);

			}
			else
				throw new Exception("Unrecognized file type received!");

			deCompressedObjectDestination.Dispose();
			deCompressedObjectDestination = null;
		}

		#endregion

		protected override void OnUpdateLobby(float elapsedTime)
		{
			base.OnUpdateLobby(elapsedTime);

			try
			{
				foreach (LocalNetworkGamer localGamer in currentNetSession.LocalGamers)
				{
					if (currentNetSession.SessionState == NetworkSessionState.Lobby)
					{
						// Ready is set every lobby update, so the game starts as soon as the
						// second gamer joins.
						localGamer.IsReady = true; // File transfer start automatically at the moment a gamer joins, unlike most games where a gamer has to set ready himself.
					}
				}
			}
			catch (Exception ex)
			{
				handleNetworkingException(ex);
			}

			switch (currentFileTransferState)
			{
				case FileTransferStates.Finishing: // send the final state and wait for everything to finish
					finishingTimeLeft -= elapsedTime;
					if (finishingTimeLeft <= 0)
					{
						changeFileTransferState(FileTransferStates.Finished);
						if (OnTransferFinished != null)
							OnTransferFinished();
					}
					return;
			}
		}

		/* in some special cases, we sometimes want to work as server only, not client and vice versa - primarily for games we want to join or that want to join us only */
		public WorkModes WorkMode { get; set; }

		protected override void OnGameStarted()
		{
			base.OnGameStarted();

			// The invitee sends its list first while the inviter waits to receive it.
			switch (WorkMode)
			{

				case WorkModes.Client:
					changeFileTransferState(FileTransferStates.LocalFileListSend);
					break;

				case WorkModes.Server:
					changeFileTransferState(FileTransferStates.WaitingForRemoteFileList);
					break;
			}

			foreach (NetworkGamer gamer in currentNetSession.RemoteGamers)
			{
				if (OnOtherPartyConnection != null)
					OnOtherPartyConnection(gamer.Gamertag);
			}
		}

		protected override void OnGameEnded(GameEndedEventArgs e)
		{
			base.OnGameEnded(e);

			// The host ends the game right after its last chunk, so chunks that came with the end
			// are read before the session is disposed.
			while (currentFileTransferState == FileTransferStates.WaitingForWantedFiles && currentNetSession.LocalGamers[0].IsDataAvailable)
				OnUpdateReceive(0);

			changeFileTransferState(FileTransferStates.Finished);

			if (OnTransferFinished != null)
				OnTransferFinished();
		}

		protected override void OnSessionEnded(NetworkSessionEndedEventArgs e)
		{
			base.OnSessionEnded(e);

			// Any session end that did not come from the normal Finished path counts as an abort.
			if (currentFileTransferState != FileTransferStates.Finished) // this is our normal disconnect
			{
				changeFileTransferState(FileTransferStates.Aborted);
				if (OnTransferFinished != null)
					OnTransferFinished();
			}
		}

		public override void OnServerTimeout()
		{
			base.OnServerTimeout();

			changeFileTransferState(FileTransferStates.Finishing);
		}

		#region error handling
		
		protected override void handleNetworkingException(Exception ex)
		{
			base.handleNetworkingException(ex);

			changeFileTransferState(FileTransferStates.Aborted);
			if (OnTransferFinished != null)
				OnTransferFinished();
		}

		protected override void OnGamerLeft(GamerLeftEventArgs e)
		{
			base.OnGamerLeft(e);

			// Losing the other gamer counts as an abort unless the transfer is already done,
			// finishing, or not yet started.
			if (
					currentFileTransferState != FileTransferStates.Finished &&
					currentFileTransferState != FileTransferStates.Finishing &&
					currentFileTransferState != FileTransferStates.Idle
			   )
			{
				changeFileTransferState(FileTransferStates.Aborted);
				if (OnTransferFinished != null)
					OnTransferFinished();
			}
		}

		#endregion

		protected override void OnGamesFound()
		{
			if (OnSelectGameToJoin != null)
				OnSelectGameToJoin(foundNetSessions);
		}

		private void processLocalWantedFiles()
		{
			localWantedFiles = new WantedFileList();

			if (OnFileListReceived != null)
				OnFileListReceived(remoteFileList);

			// Without an OnFileOffered handler, every offered file is wanted.
			foreach (FileDescriptor fd in remoteFileList.Files)
			{
				bool wantsTheFile = true;
				if (OnFileOffered != null)
				{
					wantsTheFile = OnFileOffered(fd);
				}

				if (wantsTheFile)
					localWantedFiles.Files.Add(fd);
			}

			ConsoleComponent.WriteLine(string.Format("File Transfer Service: Remote File List processed, we want {0} of their files.", localWantedFiles.Files.Count), Color.White);

			prepareSendFile(localWantedFiles);

			changeFileTransferState(FileTransferStates.WantedFileListSending);
		}

		private void processRemoteWantedFileList(WantedFileList remoteWatedFileList)
		{
			remoteWantedFiles = remoteWatedFileList;

			// The host finishes here, and the client stays in its waiting state for the host's file list.
			if (remoteWatedFileList.Files.Count == 0)
			{
				ConsoleComponent.WriteLine("The other party want none of our files", Color.White);
				if (currentNetSession.IsHost)
					changeFileTransferState(FileTransferStates.Finishing);
				return; // idle, wait for host to decide to both stop
			}
			else
			{
				beginPackagePreapartion();

				changeFileTransferState(FileTransferStates.RequestedFilePreparation);
			}
		}

		private void beginPackagePreapartion()
		{
			// Any earlier preparation thread is killed so two threads never fill preparedPackage
			// at once.
			if (packageThread != null)
				packageThread.KillImmediately();

			preparedPackageDone = false;

			preparedPackage = new FilePackage();

			packageThread = new ManagedThread(4);

			packageThreadTask = new ThreadTask(doPackagePreparation);

			packageThread.AddTask(packageThreadTask);
		}

		/// <summary>
		/// Runs on the package thread. Files for which OnFileRequested returns null, or that have
		/// no handler, are left out of the package. The done flag is set last so the update loop
		/// sees a complete package.
		/// </summary>
		private void doPackagePreparation(object input)
		{
			foreach (FileDescriptor fd in remoteWantedFiles.Files)
			{
				object file = null;

				if (OnFileRequested != null)
					file = OnFileRequested(fd);

				if (file != null)
				{
					FilePackage.PackagedFile pf = new FilePackage.PackagedFile();
					pf.FileData = file;
					pf.FileType = fd.Category;

					preparedPackage.FileList.Add(pf);
				}
			}

			preparedPackageDone = true;
		}

		protected override void OnNoGamesFound()
		{
			if (OnTransferFinished != null)
				OnTransferFinished();
		}

		protected override void OnAbortService()
		{
			base.OnAbortService();
			
			// kill my thread if it's running
			if (packageThread != null)
				packageThread.KillImmediately();
		}
	}
}
