/*
 * Binds a shader matrix to the world, view or projection transform, or to a product, inverse or
 * transpose of them, picked from the parameter's semantic. Initialize sets the update mode
 * according to which source matrices the chosen transform depends on, so world-based matrices are
 * refreshed per object and view or projection ones per frame. Update pulls the source matrices
 * from the render environment and stores derived matrices in the environment's shared cache, each
 * guarded by a dirty flag. Several parameters needing the same product therefore compute it only
 * once.
 */
namespace Tomahawk.Runtime.Rendering.Materials
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class SASTransformParameter : SASParameter
    {
        protected SASTransformParameter.Types type;
        /// <summary>
        /// Keys are matched ignoring case. The table holds twenty-four semantics, one for every
        /// enum member except UNDEFINED.
        /// </summary>
        private static Dictionary<string, SASTransformParameter.Types> TransformTable;

        static SASTransformParameter()
        {
            Dictionary<string, SASTransformParameter.Types> dictionary = new Dictionary<string, SASTransformParameter.Types>(StringComparer.OrdinalIgnoreCase);
            dictionary.Add("WORLD", SASTransformParameter.Types.WORLD);
            dictionary.Add("VIEW", SASTransformParameter.Types.VIEW);
            dictionary.Add("PROJECTION", SASTransformParameter.Types.PROJECTION);
            dictionary.Add("WORLDVIEW", SASTransformParameter.Types.WORLDVIEW);
            dictionary.Add("VIEWPROJECTION", SASTransformParameter.Types.VIEWPROJECTION);
            dictionary.Add("WORLDVIEWPROJECTION", SASTransformParameter.Types.WORLDVIEWPROJECTION);
            dictionary.Add("WORLDINVERSE", SASTransformParameter.Types.WORLDINVERSE);
            dictionary.Add("VIEWINVERSE", SASTransformParameter.Types.VIEWINVERSE);
            dictionary.Add("PROJECTIONINVERSE", SASTransformParameter.Types.PROJECTIONINVERSE);
            dictionary.Add("WORLDVIEWINVERSE", SASTransformParameter.Types.WORLDVIEWINVERSE);
            dictionary.Add("VIEWPROJECTIONINVERSE", SASTransformParameter.Types.VIEWPROJECTIONINVERSE);
            dictionary.Add("WORLDVIEWPROJECTIONINVERSE", SASTransformParameter.Types.WORLDVIEWPROJECTIONINVERSE);
            dictionary.Add("WORLDTRANSPOSE", SASTransformParameter.Types.WORLDTRANSPOSE);
            dictionary.Add("VIEWTRANSPOSE", SASTransformParameter.Types.VIEWTRANSPOSE);
            dictionary.Add("PROJECTIONTRANSPOSE", SASTransformParameter.Types.PROJECTIONTRANSPOSE);
            dictionary.Add("WORLDVIEWTRANSPOSE", SASTransformParameter.Types.WORLDVIEWTRANSPOSE);
            dictionary.Add("VIEWPROJECTIONTRANSPOSE", SASTransformParameter.Types.VIEWPROJECTIONTRANSPOSE);
            dictionary.Add("WORLDVIEWPROJECTIONTRANSPOSE", SASTransformParameter.Types.WORLDVIEWPROJECTIONTRANSPOSE);
            dictionary.Add("WORLDINVERSETRANSPOSE", SASTransformParameter.Types.WORLDINVERSETRANSPOSE);
            dictionary.Add("VIEWINVERSETRANSPOSE", SASTransformParameter.Types.VIEWINVERSETRANSPOSE);
            dictionary.Add("PROJECTIONINVERSETRANSPOSE", SASTransformParameter.Types.PROJECTIONINVERSETRANSPOSE);
            dictionary.Add("WORLDVIEWINVERSETRANSPOSE", SASTransformParameter.Types.WORLDVIEWINVERSETRANSPOSE);
            dictionary.Add("VIEWPROJECTIONINVERSETRANSPOSE", SASTransformParameter.Types.VIEWPROJECTIONINVERSETRANSPOSE);
            dictionary.Add("WORLDVIEWPROJECTIONINVERSETRANSPOSE", SASTransformParameter.Types.WORLDVIEWPROJECTIONINVERSETRANSPOSE);
            TransformTable = dictionary;
        }

        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);

            // TryGetValue overwrites this either way and writes UNDEFINED on a miss.
            this.type = SASTransformParameter.Types.UNDEFINED;
            TransformTable.TryGetValue(parameter.Semantic, out this.type);
            // Any transform that involves the world matrix changes with each drawn object, so it
            // is marked per object. Those built only from view and projection change at most once
            // per frame.
            switch (this.type)
            {
            case SASTransformParameter.Types.WORLD:
            case SASTransformParameter.Types.WORLDVIEW:
            case SASTransformParameter.Types.WORLDVIEWPROJECTION:
            case SASTransformParameter.Types.WORLDVIEWINVERSE:
            case SASTransformParameter.Types.WORLDINVERSETRANSPOSE:
            case SASTransformParameter.Types.WORLDVIEWINVERSETRANSPOSE:
                base.updateMode = SASParameter.UpdateType.UpdatePerObject;
                break;

            case SASTransformParameter.Types.VIEW:
            case SASTransformParameter.Types.PROJECTION:
            case SASTransformParameter.Types.VIEWPROJECTION:
            case SASTransformParameter.Types.VIEWINVERSE:
                base.updateMode = SASParameter.UpdateType.UpdatePerFrame;
                break;

            case SASTransformParameter.Types.WORLDINVERSE:
                break;

            case SASTransformParameter.Types.PROJECTIONINVERSE:
                break;
            }

            return true;
        }

        /// <summary>
        /// Each case makes sure its inputs in the cache are current before using them, building up
        /// from the plain matrices. The cache lives on the environment, so whichever parameter runs
        /// first does the computation and later ones reuse it.
        /// </summary>
        public override bool Update(SASRenderEnvironment environment)
        {
            switch (this.type)
            {
            case SASTransformParameter.Types.WORLD:
                // Plain matrices go straight through; SetMatrixValue still skips the upload when
                // the matrix equals the one already held.
                this.SetMatrixValue(ref environment.world);
                break;

            case SASTransformParameter.Types.VIEW:
                this.SetMatrixValue(ref environment.view);
                break;

            case SASTransformParameter.Types.PROJECTION:
                this.SetMatrixValue(ref environment.projection);
                break;

            case SASTransformParameter.Types.WORLDVIEW:
                // A set dirty flag means the cached product is stale. After computing the product
                // the flag is cleared, so the result is reused until the flag is set to true
                // again.
                if (environment.cache.worldView.dirty)
                {
                    // XNA uses row vectors, so world times view applies the world transform first;
                    // swapping the operands would give a different matrix.
                    Matrix.Multiply(ref environment.world, ref environment.view, out environment.cache.worldView.matrix);
                    environment.cache.worldView.dirty = false;
                }
                this.SetMatrixValue(ref environment.cache.worldView.matrix);
                break;

            case SASTransformParameter.Types.VIEWPROJECTION:
                if (environment.cache.viewProjection.dirty)
                {
                    Matrix.Multiply(ref environment.view, ref environment.projection, out environment.cache.viewProjection.matrix);
                    environment.cache.viewProjection.dirty = false;
                }
                this.SetMatrixValue(ref environment.cache.viewProjection.matrix);
                break;

            case SASTransformParameter.Types.WORLDVIEWPROJECTION:
                // WorldView is refreshed first because the full product is built on it. For
                // example, with a translation as world and identity view and projection, both
                // cached matrices equal that translation.
                if (environment.cache.worldView.dirty)
                {
                    Matrix.Multiply(ref environment.world, ref environment.view, out environment.cache.worldView.matrix);
                    environment.cache.worldView.dirty = false;
                }
                if (environment.cache.worldViewProjection.dirty)
                {
                    // Only the final multiply by projection happens here, so a WORLDVIEWPROJECTION
                    // parameter evaluated after a WORLDVIEW one costs one multiply instead of two.
                    Matrix.Multiply(ref environment.cache.worldView.matrix, ref environment.projection, out environment.cache.worldViewProjection.matrix);
                    environment.cache.worldViewProjection.dirty = false;
                }
                this.SetMatrixValue(ref environment.cache.worldViewProjection.matrix);
                break;

            case SASTransformParameter.Types.VIEWINVERSE:
                if (environment.cache.viewInverse.dirty)
                {
                    // Depends only on the view matrix, which is why Initialize marks this semantic
                    // per frame.
                    Matrix.Invert(ref environment.view, out environment.cache.viewInverse.matrix);
                    environment.cache.viewInverse.dirty = false;
                }
                this.SetMatrixValue(ref environment.cache.viewInverse.matrix);
                break;

            case SASTransformParameter.Types.WORLDVIEWINVERSE:
                // Has the same worldView prerequisite as above. The resulting inverse is shared
                // with WORLDVIEWINVERSETRANSPOSE, which builds on it.
                if (environment.cache.worldView.dirty)
                {
                    Matrix.Multiply(ref environment.world, ref environment.view, out environment.cache.worldView.matrix);
                    environment.cache.worldView.dirty = false;
                }
                if (environment.cache.worldViewInverse.dirty)
                {
                    Matrix.Invert(ref environment.cache.worldView.matrix, out environment.cache.worldViewInverse.matrix);
                    environment.cache.worldViewInverse.dirty = false;
                }
                this.SetMatrixValue(ref environment.cache.worldViewInverse.matrix);
                break;

            case SASTransformParameter.Types.WORLDINVERSETRANSPOSE:
                // The inverse transpose of the world matrix is the form commonly used to carry
                // normals so they stay perpendicular under non-uniform scaling. The intermediate
                // world inverse is cached as well.
                if (environment.cache.worldInverse.dirty)
                {
                    Matrix.Invert(ref environment.world, out environment.cache.worldInverse.matrix);
                    environment.cache.worldInverse.dirty = false;
                }
                if (environment.cache.worldInverseTranspose.dirty)
                {
                    Matrix.Transpose(ref environment.cache.worldInverse.matrix, out environment.cache.worldInverseTranspose.matrix);
                    environment.cache.worldInverseTranspose.dirty = false;
                }
                this.SetMatrixValue(ref environment.cache.worldInverseTranspose.matrix);
                break;

            case SASTransformParameter.Types.WORLDVIEWINVERSETRANSPOSE:
                // Three chained cache steps: world times view, then its inverse, then the
                // transpose of that inverse. Each step reuses whatever earlier parameters have
                // already produced.
                if (environment.cache.worldView.dirty)
                {
                    Matrix.Multiply(ref environment.world, ref environment.view, out environment.cache.worldView.matrix);
                    environment.cache.worldView.dirty = false;
                }
                if (environment.cache.worldViewInverse.dirty)
                {
                    Matrix.Invert(ref environment.cache.worldView.matrix, out environment.cache.worldViewInverse.matrix);
                    environment.cache.worldViewInverse.dirty = false;
                }
                if (environment.cache.worldViewInverseTranspose.dirty)
                {
                    Matrix.Transpose(ref environment.cache.worldViewInverse.matrix, out environment.cache.worldViewInverseTranspose.matrix);
                    environment.cache.worldViewInverseTranspose.dirty = false;
                }
                this.SetMatrixValue(ref environment.cache.worldViewInverseTranspose.matrix);
                break;

            default:
                // Reached for UNDEFINED and for any recognised semantic that has no case above.
                throw new NotImplementedException();
            }
            return true;
        }

        protected enum Types
        {
            /// <summary>
            /// First member, so it is the value TryGetValue leaves behind for an unknown semantic.
            /// </summary>
            UNDEFINED,
            WORLD,
            VIEW,
            PROJECTION,
            WORLDVIEW,
            VIEWPROJECTION,
            WORLDVIEWPROJECTION,
            WORLDINVERSE,
            VIEWINVERSE,
            PROJECTIONINVERSE,
            WORLDVIEWINVERSE,
            VIEWPROJECTIONINVERSE,
            WORLDVIEWPROJECTIONINVERSE,
            WORLDTRANSPOSE,
            VIEWTRANSPOSE,
            PROJECTIONTRANSPOSE,
            WORLDVIEWTRANSPOSE,
            VIEWPROJECTIONTRANSPOSE,
            WORLDVIEWPROJECTIONTRANSPOSE,
            WORLDINVERSETRANSPOSE,
            VIEWINVERSETRANSPOSE,
            PROJECTIONINVERSETRANSPOSE,
            WORLDVIEWINVERSETRANSPOSE,
            VIEWPROJECTIONINVERSETRANSPOSE,
            WORLDVIEWPROJECTIONINVERSETRANSPOSE
        }
    }
}
