/*
 * Base for command-driven actors: ReceiveCommand passes each PawnCommand straight to the
 * subclass's processCommand. The Controller is read from an XML element. UnknownCommandException
 * carries the full type name of any command a pawn cannot handle.
 */
using System.Xml.Serialization;

namespace Tomahawk.Runtime.Logic
{
	public abstract class XPawn : XActor
	{
		[XmlElement("Controller")]
		public XController Controller
		{
			get { return controller; }
			set { controller = value; }
		}

		internal void ReceiveCommand(PawnCommand command)
		{
			this.processCommand(command);
		}

		protected XPawn()
		{
		}

		protected abstract void processCommand(PawnCommand command);

		private XController controller;

		#region Nested type: PawnCommand

		public abstract class PawnCommand
		{
			protected PawnCommand()
			{
			}
		}

		#endregion

		#region NestedType: UnknownCommandException

		public class UnknownCommandException : LogicException
		{
			public UnknownCommandException(PawnCommand command)
				: base("This pawn type cannot hangle commands of type " + command.GetType().FullName, null)
			{
			}
		}

		#endregion
	}
}
