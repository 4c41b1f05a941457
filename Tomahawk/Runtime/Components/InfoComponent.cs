/*
 * Registers, only when the parameters enable it, one overlay that draws a keyed set of text
 * entries in each 2D pass, each entry at its own coordinates and in its own color. Callers reach
 * it through the static Instance, which stays null unless Register ran with enabled set. They add
 * or change entries in the shared Info dictionary.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Components
{
	public class InfoParameters : OverlayParameters
	{

	}

	/// <summary>
	/// Quick-info messages for debug purposes.
	/// </summary>
	public class InfoComponent : OverlayComponent
	{
		protected Dictionary<string, InfoEntry> info = new Dictionary<string, InfoEntry>();

		private static InfoComponent instance;
		public static InfoComponent Instance
		{
			get
			{
				return instance;
			}
		}

		public Dictionary<string, InfoEntry> Info
		{
			get
			{
				return info;
			}
		}

		public static void Register(Game game, ref InfoParameters parameters)
		{
			if (parameters.enabled == true)
			{
				// The configured X and Y become the base position handed to the overlay base
				// class.
				Vector2 basePos = Vector2.Zero;
				basePos.X = parameters.X;
				basePos.Y = parameters.Y;

				// A second enabled call replaces the static reference and adds another component,
				// so only the newest one stays reachable.
				instance = new InfoComponent(basePos, game);
				game.Components.Add(instance);
			}
		}

		protected InfoComponent(Vector2 basePos, Game game) : base(basePos, game)
		{
		}

		protected override void OnUpdate(GameTime gameTime)
		{
		}

		protected override void OnDraw2D(GameTime gameTime)
		{
			foreach (KeyValuePair<string, InfoEntry> entry in info)
			{
				Color color = entry.Value.color;
				DrawString(entry.Value.X, entry.Value.Y, entry.Value.text, ref color);
			}
		}

		protected override void OnDraw3D(GameTime gameTime)
		{
		}

		public class InfoEntry
		{
			public int X;
			public int Y;
			public string text = "";
			public Color color = Color.White;
		}
	}
}
