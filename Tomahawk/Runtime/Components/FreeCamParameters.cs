/*
 * Plain settings object for the free camera overlay. It adds a movement speed and a rotation speed
 * to the inherited overlay settings. Both are read from XML attributes and default to 1 when the
 * attribute is absent.
 */
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content; 
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

using Tomahawk.Runtime.Scene;
using Tomahawk.Runtime.Rendering;
using Tomahawk.Runtime.Input;
using Tomahawk.Runtime.Console;
using Tomahawk.Runtime.Player;


namespace Tomahawk.Runtime.Components
{
    public class FreeCamParameters : OverlayParameters
    {
        [XmlAttribute("MovementSpeed")]
        public float movementSpeed = 1.0f;

        [XmlAttribute("RotationSpeed")]
        public float rotationSpeed = 1.0f;
    }
}
