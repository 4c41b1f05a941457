// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Input.Keyboard): the keyboard is the terminal.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// The keys held down during one frame.
    /// </summary>
    public struct KeyboardState
    {
        private Keys[] pressedKeys;

        public KeyboardState(params Keys[] keys)
        {
            this.pressedKeys = (keys != null) ? (Keys[])keys.Clone() : new Keys[0];
        }

        public bool IsKeyDown(Keys key)
        {
            return this.pressedKeys != null && Array.IndexOf(this.pressedKeys, key) >= 0;
        }

        public bool IsKeyUp(Keys key)
        {
            return !this.IsKeyDown(key);
        }
    }

    /// <summary>
    /// Reports the characters typed on standard input as key presses (US layout): each character
    /// holds its key (with LeftShift for capitals and shifted symbols) down for one frame, followed
    /// by a frame with no key down. The terminal's arrow keys (ESC [ A, B, C, D) type Up, Down, Right
    /// and Left, and a lone ESC types Escape. Characters without a key are skipped.
    /// </summary>
    public static class Keyboard
    {
        private const string PlainSymbols = "-=[];',./\\`";
        private const string ShiftedSymbols = "_+{}:\"<>?|~";
        private const string ShiftedDigits = ")!@#$%^&*(";
        private static readonly Keys[] SymbolKeys =
        {
            Keys.OemMinus, Keys.OemPlus, Keys.OemOpenBrackets, Keys.OemCloseBrackets, Keys.OemSemicolon,
            Keys.OemQuotes, Keys.OemComma, Keys.OemPeriod, Keys.OemQuestion, Keys.OemPipe, Keys.OemTilde
        };
        private static readonly Keys[] ArrowKeys = { Keys.Up, Keys.Down, Keys.Right, Keys.Left };
        private static readonly ConsoleKey[] TerminalArrows = { ConsoleKey.UpArrow, ConsoleKey.DownArrow, ConsoleKey.RightArrow, ConsoleKey.LeftArrow };
        private static readonly TextReader terminal = Console.IsInputRedirected ? null : Console.In;

        private static readonly object sync = new object();
        private static TextReader source;
        private static Queue<char> pending;
        private static bool inputEnded;
        private static Keys[] current = new Keys[0];

        public static KeyboardState GetState()
        {
            lock (sync)
            {
                Attach();
                return new KeyboardState(current);
            }
        }

        /// <summary>
        /// Moves to the next frame's keys. Returns false once standard input has ended and every
        /// character was delivered: the window is closed.
        /// </summary>
        internal static bool NextFrame()
        {
            lock (sync)
            {
                Attach();
                if (current.Length > 0)
                {
                    current = new Keys[0];
                    return true;
                }

                while (pending.Count > 0)
                {
                    Keys[] keys = ToKeys(pending.Dequeue());
                    if (keys != null)
                    {
                        current = keys;
                        return true;
                    }
                }
                return !inputEnded;
            }
        }

        /// <summary>
        /// Starts reading standard input as it is now, on a background thread; starts again when
        /// Console.In has been replaced since.
        /// </summary>
        private static void Attach()
        {
            TextReader input = Console.In;
            if (input == source)
                return;

            Queue<char> queue = new Queue<char>();
            source = input;
            pending = queue;
            inputEnded = false;
            current = new Keys[0];

            Thread reader = new Thread(delegate()
            {
                char[] buffer = new char[256];
                int count;
                while ((count = input == terminal ? ReadTerminalKey(buffer) : input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (sync)
                    {
                        for (int i = 0; i < count; i++)
                            queue.Enqueue(buffer[i]);
                    }
                }
                lock (sync)
                {
                    if (pending == queue)
                        inputEnded = true;
                }
            });
            reader.IsBackground = true;
            reader.Name = "Keyboard (standard input)";
            reader.Start();
        }

        /// <summary>
        /// Reads one key from the terminal as the characters a pipe would carry: Enter as a line end,
        /// the arrows as their ESC [ sequences; Ctrl+D ends the input.
        /// </summary>
        private static int ReadTerminalKey(char[] buffer)
        {
            ConsoleKeyInfo key = Console.ReadKey(true);
            int arrow = Array.IndexOf(TerminalArrows, key.Key);
            if (arrow >= 0)
            {
                "\x1b[".CopyTo(0, buffer, 0, 2);
                buffer[2] = "ABCD"[arrow];
                return 3;
            }
            buffer[0] = key.Key == ConsoleKey.Enter ? '\n' : key.KeyChar;
            return key.KeyChar == '\x04' ? 0 : 1;
        }

        /// <summary>
        /// The keys a character is typed with (reading the rest of an arrow key's sequence), or null
        /// when no key types it.
        /// </summary>
        private static Keys[] ToKeys(char c)
        {
            if (c >= 'a' && c <= 'z')
                return new Keys[] { Keys.A + (c - 'a') };
            if (c >= 'A' && c <= 'Z')
                return new Keys[] { Keys.LeftShift, Keys.A + (c - 'A') };
            if (c >= '0' && c <= '9')
                return new Keys[] { Keys.D0 + (c - '0') };
            switch (c)
            {
                case ' ': return new Keys[] { Keys.Space };
                case '\n': return new Keys[] { Keys.Enter };
                case '\t': return new Keys[] { Keys.Tab };
                case '\b': return new Keys[] { Keys.Back };
                case '\x1b':
                    int arrow = (pending.Count >= 2 && pending.Peek() == '[') ? "ABCD".IndexOf(pending.ToArray()[1]) : -1;
                    if (arrow < 0)
                        return new Keys[] { Keys.Escape };
                    pending.Dequeue();
                    pending.Dequeue();
                    return new Keys[] { ArrowKeys[arrow] };
            }

            int index = PlainSymbols.IndexOf(c);
            if (index >= 0)
                return new Keys[] { SymbolKeys[index] };
            index = ShiftedSymbols.IndexOf(c);
            if (index >= 0)
                return new Keys[] { Keys.LeftShift, SymbolKeys[index] };
            index = ShiftedDigits.IndexOf(c);
            if (index >= 0)
                return new Keys[] { Keys.LeftShift, Keys.D0 + index };
            return null;
        }
    }
}
