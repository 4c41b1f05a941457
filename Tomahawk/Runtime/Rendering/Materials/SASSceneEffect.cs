namespace Tomahawk.Runtime.Rendering.Materials
{
    /// <summary>
    /// The effect that draws the whole scene (the engine's scene shader). Its technique script
    /// sets render targets and render groups, and draws the groups' geometry, the canvas and
    /// full-screen passes.
    /// </summary>
    public class SASSceneEffect : SASEffect
    {
    }
}
