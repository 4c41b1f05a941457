/*
 * Implements the console help command. With an argument, it prints the named command's name and
 * help text. Otherwise it prints a heading and the name of every entry in commandTable. All output
 * goes through ConsoleComponent.WriteLine in light yellow, and Execute always returns an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Console.Commands
{
    public class HelpCommand : ConsoleCommand
    {
        public override string GetName()
        {
            return "help";
        }

        public override string GetHelp()
        {
            return "Shows help about the available commands";
        }

        public override string Execute(string[] parameters)
        {
            // Index 1 is the token after the command word, so any tokens after it are ignored.
            if (parameters.Count() > 1) // Specific help command usage: "help Command"
            {
                ConsoleCommand Command;
                // A name mapped to null is reported as unknown, the same as a name that is not in
                // the table.
                if (!commandTable.TryGetValue(parameters[1], out Command) || Command == null)
                {
                    ConsoleComponent.WriteLine("Unknown command " + parameters[1], Color.LightYellow);
                    return "";
                }

                ConsoleComponent.WriteLine("Command " + Command.GetName() + ":", Color.LightYellow);
                ConsoleComponent.WriteLine("-----------------------------------------", Color.LightYellow);
                ConsoleComponent.WriteLine(Command.GetHelp(), Color.LightYellow);
            }
            else // Print list of all commands 
            {
                ConsoleComponent.WriteLine("Available commands", Color.LightYellow);
                ConsoleComponent.WriteLine("-----------------------------------------", Color.LightYellow);

                // Names are printed in the table's enumeration order, one per line.
                foreach (KeyValuePair<string, ConsoleCommand> kvp in commandTable)
                {
                    ConsoleCommand Command = kvp.Value;
                    ConsoleComponent.WriteLine(Command.GetName(), Color.LightYellow);
                }
            }
            return "";
        }
    }
}
