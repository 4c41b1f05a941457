/*
 * Draws a screen-space quad between two corner points from a fixed four-vertex array and a
 * six-entry index list. The constructor builds the vertex declaration, the fixed texture
 * coordinates and the indices once. Each Render call overwrites only the X and Y positions (Z
 * stays 0), sets the declaration on the device and draws straight from the arrays. Dispose
 * releases the declaration, which is the only graphics object this class creates.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
  internal class ScreenQuad : IDisposable
  {
    public struct VertexQuad
    {
      public Vector3 Position;
      public Vector3 UVW;

      public static readonly VertexElement[] VertexElements = new[]
                                                                {
                                                                  new VertexElement(0, 0, VertexElementFormat.Vector3,
                                                                                    VertexElementMethod.Default,
                                                                                    VertexElementUsage.Position, 0),
                                                                  new VertexElement(0, 12, VertexElementFormat.Vector3,
                                                                                    VertexElementMethod.Default,
                                                                                    VertexElementUsage.TextureCoordinate, 0)
                                                                };

      public static int SizeInBytes
      {
        // Two Vector3 fields of three 4-byte floats each give 24 bytes, matching the texture
        // coordinate offset of 12 in VertexElements.
        get { return 6*4; }
      }

      public VertexQuad(Vector3 pos, Vector3 uvw)
      {
        Position = pos;
        UVW = uvw;
      }
    }

    private VertexDeclaration vertexDecl;
    private VertexQuad[] verts;
    private short[] ib;

    public ScreenQuad(GraphicsDevice gd)
    {
      vertexDecl = new VertexDeclaration(gd, VertexQuad.VertexElements);
      // Texture coordinates are fixed here: V0 (1,1), V1 (0,1), V2 (0,0), V3 (1,0). Positions
      // start at zero and are filled in by Render.
      verts = new[]
                {
                  new VertexQuad(new Vector3(0, 0, 0), new Vector3(1, 1, 0)),
                  new VertexQuad(new Vector3(0, 0, 0), new Vector3(0, 1, 0)),
                  new VertexQuad(new Vector3(0, 0, 0), new Vector3(0, 0, 0)),
                  new VertexQuad(new Vector3(0, 0, 0), new Vector3(1, 0, 0))
                };
      // Triangles 0,1,2 and 2,3,0 share the V0–V2 diagonal and together cover the quad.
      ib = new short[] {0, 1, 2, 2, 3, 0};
    }

    public void Render(Vector2 v1, Vector2 v2, GraphicsDevice gd)
    {
      gd.VertexDeclaration = vertexDecl;

      // V0 -> Top Right
      // V1 -> Top Left
      // V2 -> Bottom Left
      // V3 -> Bottom Right
      verts[0].Position.X = v2.X;
      // V0 takes X from v2 and Y from v1. For example, v1=(-1,1) and v2=(1,-1) give V0=(1,1),
      // V1=(-1,1), V2=(-1,-1) and V3=(1,-1).
      verts[0].Position.Y = v1.Y;

      verts[1].Position.X = v1.X;
      verts[1].Position.Y = v1.Y;

      verts[2].Position.X = v1.X;
      verts[2].Position.Y = v2.Y;

      verts[3].Position.X = v2.X;
      verts[3].Position.Y = v2.Y;
      
      // Draws 4 vertices as 2 triangles from the user arrays, using the declaration set at the top
      // of Render.
      gd.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, verts, 0, 4, ib, 0, 2);
    }

    public void Dispose()
    {
      if (vertexDecl != null)
        vertexDecl.Dispose();
    }
  }
}
