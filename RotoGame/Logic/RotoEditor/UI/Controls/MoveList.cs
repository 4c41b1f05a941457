/*
 * Declares MoveList as a ValueList subtype that adds no members, so all its state and behaviour
 * are inherited.
 */
using Tomahawk.Runtime.Logic.UI;
using Microsoft.Xna.Framework;
using RotoGame.Logic.UI.Controls;
using Tomahawk.Runtime.Logic.UI.Components;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace RotoGame.Logic.RotoEditor.UI.Controls
{
    public class MoveList : ValueList
    {
    }
}
