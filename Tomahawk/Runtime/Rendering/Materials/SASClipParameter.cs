/*
 * Binds a shader float to the active camera's far or near clip distance. Which one is chosen once
 * from the parameter's semantic, and the value is re-read every frame.
 */
namespace Tomahawk.Runtime.Rendering.Materials
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework.Graphics;

    public class SASClipParameter : SASParameter
    {
        protected SASClipParameter.Types type;
        /// <summary>
        /// Maps semantic names to clip kinds, ignoring case, so "farclip" and "FarClip" both select
        /// FARCLIP.
        /// </summary>
        private static Dictionary<string, SASClipParameter.Types> TransformTable;

        static SASClipParameter()
        {
            Dictionary<string, SASClipParameter.Types> dictionary = new Dictionary<string, SASClipParameter.Types>(StringComparer.OrdinalIgnoreCase);
            dictionary.Add("FARCLIP", SASClipParameter.Types.FARCLIP);
            dictionary.Add("NEARCLIP", SASClipParameter.Types.NEARCLIP);
            TransformTable = dictionary;
        }

        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);
            base.updateMode = SASParameter.UpdateType.UpdatePerFrame;
            this.type = SASClipParameter.Types.UNDEFINED;
            // On a miss TryGetValue writes default(Types), which is UNDEFINED, so an unknown
            // semantic makes Update throw.
            TransformTable.TryGetValue(parameter.Semantic, out this.type);
            return true;
        }

        public override bool Update(SASRenderEnvironment environment)
        {
            // The camera is read on each call rather than stored, so a camera switch or clip
            // change shows up at the next frame's update.
            switch (this.type)
            {
            case SASClipParameter.Types.FARCLIP:
            {
                float zFar = Engine.Instance.CameraManager.ActiveCamera.ZFar;
                this.SetFloatValue(ref zFar);
                break;
            }
            case SASClipParameter.Types.NEARCLIP:
            {
                float zNear = Engine.Instance.CameraManager.ActiveCamera.ZNear;
                this.SetFloatValue(ref zNear);
                break;
            }
            default:
                throw new NotImplementedException();
            }
            return true;
        }

        protected enum Types
        {
            /// <summary>
            /// First member, so it is also the value a failed lookup leaves behind.
            /// </summary>
            UNDEFINED,
            FARCLIP,
            NEARCLIP
        }
    }
}
