using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Canvas
{
    /// <summary>
    /// Anything a canvas primitive renderer can draw. Each renderer accepts its own kinds of
    /// primitive and throws InvalidPrimitiveType for the others.
    /// </summary>
    public interface ICanvasPrimitive
    {
    }

    /// <summary>
    /// Draws the primitives of one canvas layer; registered with CanvasManager, which calls
    /// Initialize once and Render every frame, in layer order.
    /// </summary>
    public interface ICanvasPrimitiveRenderer
    {
        void Initialize(GraphicsDevice graphicsDevice);
        void Render();
        void AddPrimitive(ICanvasPrimitive newPrimitive);
        void RemovePrimitive(ICanvasPrimitive primitive);
    }
}
