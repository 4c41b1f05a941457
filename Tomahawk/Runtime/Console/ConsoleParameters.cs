/*
 * Console settings read from XML: an on/off flag and a font name, which has a default.
 */
using System;
using System.Xml.Serialization;

namespace Tomahawk.Runtime.Console
{
	public class ConsoleParameters
	{
		[XmlElement("Enabled")]
		public bool enabled;

		[XmlElement("Font")]
		public string font = "Tomahawk.Content\\Debug\\DebugWriter";
	}
}
