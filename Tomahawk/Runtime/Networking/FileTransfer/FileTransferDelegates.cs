using Microsoft.Xna.Framework.Net;

namespace Tomahawk.Runtime.Networking.FileTransfer
{
	/// <summary>
	/// Raised when the other party joins the transfer session, with its gamertag.
	/// </summary>
	public delegate void OtherPartyDelegate(string gamertag);

	/// <summary>
	/// Raised when the file list of the other party has arrived.
	/// </summary>
	public delegate void FileListDelegate(FileTransferService.FileList fileList);

	/// <summary>
	/// Raised for each received file, with its object and its category.
	/// </summary>
	public delegate void FileReceivedDelegate(object data, string type);

	/// <summary>
	/// Compares an offered file with the local one; negative, zero or positive as for
	/// IComparer.
	/// </summary>
	public delegate int FileComparisonDelegate(FileTransferService.FileDescriptor offered, FileTransferService.FileDescriptor local);

	/// <summary>
	/// Asked for each offered file; true when the local party wants it.
	/// </summary>
	public delegate bool FileInterestDelegate(FileTransferService.FileDescriptor file);

	/// <summary>
	/// Asked for each file the other party wants; returns the object to send, or null to leave it
	/// out.
	/// </summary>
	public delegate object FileRequestDelegate(FileTransferService.FileDescriptor file);

	/// <summary>
	/// Raised when sessions were found, so the game can pick the one to join.
	/// </summary>
	public delegate void GameSelectionDelegate(AvailableNetworkSessionCollection sessions);

	/// <summary>
	/// Raised when the transfer ends, finished or not.
	/// </summary>
	public delegate void FinishDelegate();
}
