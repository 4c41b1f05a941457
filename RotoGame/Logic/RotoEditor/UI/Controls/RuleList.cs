/*
 * Keeps every ValueList field and adds no members of its own.
 */
using RotoGame.Logic.UI.Controls;

namespace RotoGame.Logic.RotoEditor.UI.Controls
{
    public class RuleList : ValueList
    {
    }
}
