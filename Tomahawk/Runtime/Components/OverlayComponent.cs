/*
 * Base for debug overlays that draw text and 3D lines over the scene. Update and Draw are sealed:
 * Update forwards to OnUpdate. Draw runs OnDraw3D first, then OnDraw2D inside one SpriteBatch
 * Begin/End pair, then turns depth on and blending and alpha test off. DrawString is therefore
 * usable only from OnDraw2D, where the batch is open, while DrawGrid belongs in OnDraw3D. Both
 * helpers rely on the batch, font, effect and vertex declaration created in LoadContent.
 */
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace Tomahawk.Runtime.Components
{
    public abstract class OverlayComponent : DrawableGameComponent
    {
        /// <summary>
        /// A private content manager, so UnloadContent frees the font without unloading the game's
        /// own content.
        /// </summary>
        ContentManager content;

        SpriteBatch spriteBatch;

        SpriteFont spriteFont;

        BasicEffect basicEffect;

        VertexDeclaration lineVertexDeclaration;

        Vector2 basePos = Vector2.Zero;
        Vector2 cursor = Vector2.Zero;

        protected abstract void OnUpdate(GameTime gameTime);

        protected abstract void OnDraw2D(GameTime gameTime);

        protected abstract void OnDraw3D(GameTime gameTime);

        protected OverlayComponent(Vector2 basePos, Game game)
            : base(game)
        {
            this.basePos = basePos;

            content = new ContentManager(game.Services);
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            spriteFont = content.Load<SpriteFont>("Tomahawk.Content\\Debug\\DebugWriter");

            basicEffect = new BasicEffect(GraphicsDevice, null);

            lineVertexDeclaration = new VertexDeclaration(
                GraphicsDevice,
                VertexPositionColor.VertexElements);
        }

        protected override void UnloadContent()
        {
            content.Unload();
        }

        public override sealed void Update(GameTime gameTime)
        {
            OnUpdate(gameTime);
        }

        public void DrawGrid(Matrix worldMatrix, float size, int divisions)
        {
            // Each axis gets divisions + 1 lines, spaced 2 * size / divisions apart across the
            // square from -size to size; with size 1 and divisions 2, the lines sit at -1, 0 and
            // 1.
            int numVertices = 2 * divisions + 1;
            VertexPositionColor[] vertices = new VertexPositionColor[4 * numVertices];

            Vector3 from;
            Vector3 to;

            from = size * (Vector3.Left + Vector3.Forward);
            to = size * (Vector3.Left + Vector3.Backward);

            Vector3 step = 2.0f * size * Vector3.Right / divisions;
            Vector3 rStep = 2.0f * size * Vector3.Backward / divisions;

            // The first set runs along Z and steps along X, filling vertex pairs from index 0.
            for (int i = 0; i < numVertices; i += 2)
            {
                // Points are moved by worldMatrix here on the CPU, which is why the effect's World
                // is left at identity below.
                vertices[i] = new VertexPositionColor(Vector3.Transform(from, worldMatrix), Color.LightGray);
                vertices[i + 1] = new VertexPositionColor(Vector3.Transform(to, worldMatrix), Color.LightGray);

                from += step;
                to += step;
            }

            from = size * (Vector3.Left + Vector3.Forward);
            to = size * (Vector3.Right + Vector3.Forward);

            // The second set runs along X and steps along Z, continuing the pairs right after the
            // first set's last vertex.
            for (int i = numVertices + 1; i <= 2 * numVertices; i += 2)
            {
                vertices[i] = new VertexPositionColor(Vector3.Transform(from, worldMatrix), Color.LightGray);
                vertices[i + 1] = new VertexPositionColor(Vector3.Transform(to, worldMatrix), Color.LightGray);

                from += rStep;
                to += rStep;
            }

            // main axes are distinctly colored
            VertexPositionColor[] midLines = new VertexPositionColor[4];

            // The two centre lines are drawn again, red along X and blue along Z, so the axes
            // stand out from the grey grid.
            midLines[0] = new VertexPositionColor(Vector3.Transform(size * Vector3.Left, worldMatrix), Color.Red);
            midLines[1] = new VertexPositionColor(Vector3.Transform(size * Vector3.Right, worldMatrix), Color.Red);

            midLines[2] = new VertexPositionColor(Vector3.Transform(size * Vector3.Forward, worldMatrix), Color.Blue);
            midLines[3] = new VertexPositionColor(Vector3.Transform(size * Vector3.Backward, worldMatrix), Color.Blue);

            basicEffect.World = Matrix.Identity;
            // View and projection come from the engine's active camera at call time, so the grid
            // follows that camera.
            basicEffect.View = Engine.Instance.CameraManager.ActiveCamera.ViewMatrix;
            basicEffect.Projection = Engine.Instance.CameraManager.ActiveCamera.ProjectionMatrix;
            basicEffect.VertexColorEnabled = true;

            GraphicsDevice.VertexDeclaration = lineVertexDeclaration;

            basicEffect.Begin();

            foreach (EffectPass pass in basicEffect.CurrentTechnique.Passes)
            {
                pass.Begin();

                GraphicsDevice.DrawUserPrimitives<VertexPositionColor>(PrimitiveType.LineList, vertices, 0, 2 * numVertices);
                GraphicsDevice.DrawUserPrimitives<VertexPositionColor>(PrimitiveType.LineList, midLines, 0, 2);

                pass.End();
            }

            basicEffect.End();
        }

        protected void DrawString(float X, float Y, string text, ref Color color)
        {
            cursor.X = basePos.X + X;
            cursor.Y = basePos.Y + Y;

            // A black copy offset one pixel down and right is drawn first, giving the text a drop
            // shadow.
            spriteBatch.DrawString(spriteFont, text, cursor + Vector2.One, Color.Black);
            spriteBatch.DrawString(spriteFont, text, cursor, color);
        }

        public override sealed void Draw(GameTime gameTime)
        {
            cursor.X = 32;
            cursor.Y = 22;

            OnDraw3D(gameTime);

            spriteBatch.Begin();

            OnDraw2D(gameTime);

            spriteBatch.End();

            GraphicsDevice.RenderState.DepthBufferEnable = true;
            GraphicsDevice.RenderState.AlphaBlendEnable = false;
            GraphicsDevice.RenderState.AlphaTestEnable = false;
        }
    }
}
