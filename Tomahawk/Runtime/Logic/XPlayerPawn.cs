/*
 * Abstract pawn subtype that adds nothing beyond XPawn.
 */
namespace Tomahawk.Runtime.Logic
{
	public abstract class XPlayerPawn : XPawn
	{
		protected XPlayerPawn()
		{
		}	
	}
}
