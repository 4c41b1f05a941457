using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Tomahawk.Serialization;

namespace Tomahawk.Runtime.Console
{
    /// <summary>
    /// The engine's debug console: a log of coloured lines and a command prompt. Every line is
    /// also written to standard output, as the older Debug.Console does. While enabled it reads
    /// the keyboard into the input line and draws the log over the game; Enter hands the line to
    /// the callback given to Prompt. Saved to storage as plain text.
    /// </summary>
    public class ConsoleComponent : DrawableGameComponent, ISerializable
    {
        public delegate void PromptDelegate(string text);

        private struct ConsoleLine
        {
            public string Text;
            public Color Color;
        }

        #region Static state
        private static ConsoleComponent instance;

        /// <summary>
        /// Null until Register has run.
        /// </summary>
        public static ConsoleComponent Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Text produced by each key, US layout; built once on first use.
        /// </summary>
        private static List<KeyBinding> keyBindings;

        /// <summary>
        /// Time base of the stamped lines.
        /// </summary>
        private static Stopwatch clock = Stopwatch.StartNew();
        #endregion

        #region Members
        private List<ConsoleLine> lines = new List<ConsoleLine>();
        private bool enabled;
        private string fontAsset;
        private ContentManager content;
        private SpriteBatch spriteBatch;
        private SpriteFont font;

        private string promptText = "";
        private PromptDelegate promptCallback;
        private string inputLine = "";
        private KeyboardState previousKeyboard;
        #endregion

        private ConsoleComponent(Game game, ConsoleParameters parameters)
            : base(game)
        {
            this.enabled = parameters.enabled;
            this.fontAsset = parameters.font;
            this.content = new ContentManager(game.Services);
            this.previousKeyboard = Keyboard.GetState();
        }

        /// <summary>
        /// Creates the console and adds it to the game's components. A disabled console still
        /// keeps the log (and echoes it to standard output), but neither reads the keyboard nor
        /// draws.
        /// </summary>
        public static void Register(Game game, ref ConsoleParameters parameters)
        {
            instance = new ConsoleComponent(game, parameters);
            game.Components.Add(instance);
        }

        #region Writing
        public static void WriteLine(string text, Color color)
        {
            System.Console.WriteLine(text);

            if (instance != null)
            {
                ConsoleLine line;
                line.Text = text;
                line.Color = color;
                lock (instance.lines)
                {
                    instance.lines.Add(line);
                }
            }
        }

        /// <summary>
        /// With timeStamp set, the line starts with the time since start-up, e.g.
        /// "[00:12.345] START LOADING", to time long operations.
        /// </summary>
        public static void WriteLine(string text, Color color, bool timeStamp)
        {
            if (timeStamp)
            {
                TimeSpan elapsed = clock.Elapsed;
                text = string.Format("[{0:00}:{1:00}.{2:000}] {3}",
                    (int)elapsed.TotalMinutes, elapsed.Seconds, elapsed.Milliseconds, text);
            }

            WriteLine(text, color);
        }
        #endregion

        #region Prompt
        /// <summary>
        /// Shows promptText before the input line and arms callback for the next Enter. The
        /// callback is called once; to keep reading lines it must call Prompt again.
        /// </summary>
        public static void Prompt(string promptText, PromptDelegate callback)
        {
            if (instance != null)
            {
                instance.promptText = promptText;
                instance.promptCallback = callback;
            }
        }

        /// <summary>
        /// A key counts once, on the frame it goes down. Back deletes the last character; Enter
        /// echoes the line to the log and hands it to the prompt callback.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            KeyboardState keyboard = Keyboard.GetState();

            if (this.enabled)
            {
                bool shift = keyboard.IsKeyDown(Keys.LeftShift) || keyboard.IsKeyDown(Keys.RightShift);
                bool alt = keyboard.IsKeyDown(Keys.LeftAlt) || keyboard.IsKeyDown(Keys.RightAlt);

                foreach (KeyBinding binding in getKeyBindings())
                {
                    if (keyboard.IsKeyDown(binding.Key) && this.previousKeyboard.IsKeyUp(binding.Key))
                    {
                        if (shift)
                            this.inputLine += alt ? binding.ShiftAltString : binding.ShiftString;
                        else
                            this.inputLine += alt ? binding.AltString : binding.UnmodifiedString;
                    }
                }

                if (keyboard.IsKeyDown(Keys.Back) && this.previousKeyboard.IsKeyUp(Keys.Back)
                    && this.inputLine.Length > 0)
                {
                    this.inputLine = this.inputLine.Substring(0, this.inputLine.Length - 1);
                }

                if (keyboard.IsKeyDown(Keys.Enter) && this.previousKeyboard.IsKeyUp(Keys.Enter))
                {
                    submitLine();
                }
            }

            this.previousKeyboard = keyboard;

            base.Update(gameTime);
        }

        private void submitLine()
        {
            string text = this.inputLine;
            PromptDelegate callback = this.promptCallback;

            WriteLine(this.promptText + text, Color.White);

            this.inputLine = "";
            this.promptText = "";
            this.promptCallback = null;

            if (callback != null)
            {
                callback(text);
            }
        }

        /// <summary>
        /// US layout: letters, digits, space and the OEM keys with their shifted symbols. Alt
        /// gives nothing on this layout.
        /// </summary>
        private static List<KeyBinding> getKeyBindings()
        {
            if (keyBindings == null)
            {
                List<KeyBinding> table = new List<KeyBinding>();

                for (int letter = 0; letter < 26; letter++)
                {
                    string text = ((char)('a' + letter)).ToString();
                    table.Add(new KeyBinding((Keys)((int)Keys.A + letter), text, text.ToUpperInvariant(), "", ""));
                }

                string shiftedDigits = ")!@#$%^&*(";
                for (int digit = 0; digit < 10; digit++)
                {
                    table.Add(new KeyBinding((Keys)((int)Keys.D0 + digit), digit.ToString(), shiftedDigits[digit].ToString(), "", ""));
                }

                table.Add(new KeyBinding(Keys.Space, " ", " ", "", ""));
                table.Add(new KeyBinding(Keys.OemSemicolon, ";", ":", "", ""));
                table.Add(new KeyBinding(Keys.OemPlus, "=", "+", "", ""));
                table.Add(new KeyBinding(Keys.OemComma, ",", "<", "", ""));
                table.Add(new KeyBinding(Keys.OemMinus, "-", "_", "", ""));
                table.Add(new KeyBinding(Keys.OemPeriod, ".", ">", "", ""));
                table.Add(new KeyBinding(Keys.OemQuestion, "/", "?", "", ""));
                table.Add(new KeyBinding(Keys.OemTilde, "`", "~", "", ""));
                table.Add(new KeyBinding(Keys.OemOpenBrackets, "[", "{", "", ""));
                table.Add(new KeyBinding(Keys.OemPipe, "\\", "|", "", ""));
                table.Add(new KeyBinding(Keys.OemCloseBrackets, "]", "}", "", ""));
                table.Add(new KeyBinding(Keys.OemQuotes, "'", "\"", "", ""));

                keyBindings = table;
            }

            return keyBindings;
        }
        #endregion

        #region Drawing
        protected override void LoadContent()
        {
            if (this.enabled)
            {
                this.spriteBatch = new SpriteBatch(GraphicsDevice);
                this.font = this.content.Load<SpriteFont>(this.fontAsset);
            }
        }

        protected override void UnloadContent()
        {
            this.content.Unload();
        }

        /// <summary>
        /// The input line sits at the bottom of the screen, the newest log lines above it, as
        /// many as fit.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (this.enabled && this.font != null)
            {
                Vector2 position = Vector2.Zero;
                position.Y = GraphicsDevice.Viewport.Height - this.font.LineSpacing;

                this.spriteBatch.Begin();
                this.spriteBatch.DrawString(this.font, this.promptText + this.inputLine + "_", position, Color.White);

                lock (this.lines)
                {
                    for (int lineIndex = this.lines.Count - 1; lineIndex >= 0 && position.Y > 0; lineIndex--)
                    {
                        position.Y -= this.font.LineSpacing;
                        this.spriteBatch.DrawString(this.font, this.lines[lineIndex].Text, position, this.lines[lineIndex].Color);
                    }
                }

                this.spriteBatch.End();
            }

            base.Draw(gameTime);
        }
        #endregion

        #region ISerializable Members
        /// <summary>
        /// The log as plain text, one line each; colours are not kept. The stream stays open.
        /// </summary>
        public void WriteToFile(Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream);
            lock (this.lines)
            {
                foreach (ConsoleLine line in this.lines)
                {
                    writer.WriteLine(line.Text);
                }
            }
            writer.Flush();
        }

        /// <summary>
        /// Appends the lines of a saved log, in white.
        /// </summary>
        public void ReadFromFile(Stream stream)
        {
            StreamReader reader = new StreamReader(stream);
            string text;
            lock (this.lines)
            {
                while ((text = reader.ReadLine()) != null)
                {
                    ConsoleLine line;
                    line.Text = text;
                    line.Color = Color.White;
                    this.lines.Add(line);
                }
            }
        }
        #endregion
    }
}
