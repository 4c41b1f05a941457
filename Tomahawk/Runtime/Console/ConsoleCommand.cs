/*
 * Keeps a static table of console commands keyed by name and hands a command with its parameters
 * to the matching entry, while subclasses supply the name, help text and execution.
 * BuidCommandTable must run before the static Execute, since that lookup reads the table it
 * creates.
 */
using System;
using System.Collections.Generic;
using Tomahawk.Runtime.Logic;

namespace Tomahawk.Runtime.Console
{
    public abstract class ConsoleCommand
    {
        public abstract String GetName();
        public abstract String GetHelp();
        public abstract String Execute(String[] parameters);
        protected static Dictionary<String, ConsoleCommand> commandTable;

        public static bool IsCommandTableBuilt
        {
            get { return commandTable != null && commandTable.Count > 0; }
        }

        /// <summary>
        /// Creates the table with the engine's own command, help.
        /// </summary>
        public static void BuidCommandTable()
        {
            // Replaces any existing table, so calling it again drops every command added before.
            commandTable = new Dictionary<string, ConsoleCommand>();
            commandTable.Add("help", new Commands.HelpCommand());
        }

        public static String Execute(String command, String[] parameters)
        {
            ConsoleCommand cc;
            // Lookup is case-sensitive, as the dictionary uses the default string comparer; an
            // unmatched name yields a message instead of an exception.
            if (commandTable.TryGetValue(command, out cc))
            {
                return cc.Execute(parameters);
            }
            return "Unknown command";
        }
    }
}
