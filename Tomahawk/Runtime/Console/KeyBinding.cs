/*
 * Holds one keyboard key and the four strings it produces: plain, with Shift, with Alt, and with
 * Shift and Alt together.
 */
using Microsoft.Xna.Framework.Input;
namespace Tomahawk.Runtime.Console
{
	internal struct KeyBinding {
		public Keys Key;
		public string UnmodifiedString;
		public string ShiftString;
		public string AltString;
		public string ShiftAltString;

		public KeyBinding(Keys key, string unmodifiedString, string shiftString, string altString, string shiftAltString) {
			Key = key;
			UnmodifiedString = unmodifiedString;
			ShiftString = shiftString;
			AltString = altString;
			ShiftAltString = shiftAltString;
		}


	}
}
