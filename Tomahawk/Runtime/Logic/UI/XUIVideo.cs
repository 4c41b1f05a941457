/*
 * Places a VideoComponent inside the UI as a positioned control and keeps its lifecycle,
 * visibility, alpha and placement in step with the control. The constructor creates the component
 * and assigns it the "GameState" resource pool. Initialization binds the component to the parent
 * scene's canvas layer with the Autoplay, Mute and Loop values read from XML. Each
 * sprite-preparation pass then pushes the render rectangle, rotation and depth to the component.
 * The control reports ready only when both base resources and the video are ready, and destroying
 * the control destroys the video.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Logic.UI.Components;
using System.Xml.Serialization;

namespace Tomahawk.Runtime.Logic.UI
{
    /// <summary>
    /// Video
    /// </summary>
    public class XUIVideo : XUIPlaceableControl
    {
        #region Member Variables

        /// <summary>
        /// Serialized as a child element; the constructor builds a default instance that
        /// deserialization may replace.
        /// </summary>
        [XmlElement("Video")]
        public VideoComponent Video;

        [XmlAttribute("Mute")]
        public bool Mute;

        [XmlAttribute("Loop")]
        public bool Loop;

        /// <summary>
        /// Defaults to true, so playback starts at initialization unless the XML sets Autoplay to
        /// false.
        /// </summary>
        [XmlAttribute("Autoplay")]
        public bool Autoplay = true;

        #endregion

        public XUIVideo()
            : base()
        {
            Video = new VideoComponent();
            Video.ResourcePool = "GameState";
        }

        #region Initialization Methods
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Check for the default depth, so we can use our default depth
            // position
            if (Position.Depth == 0.0f)
            {
                Position.Depth = 0.1f;
            }

            // These flags are read only here, so later changes to the fields have no effect; use
            // SetMute afterwards.
            Video.Initialize(ParentUIScene.CanvasLayer, Autoplay, Mute, Loop);
            
            // Set the video's position
            passPositionToSprites();
        }
        #endregion

        #region Event Callback Methods
        protected override void OnChangeVisibility(bool newValue)
        {
            base.OnChangeVisibility(newValue);
            Video.SetVisibility(newValue);
        }

        protected override void OnPrepareSpritesForRendering()
        {
            base.OnPrepareSpritesForRendering();
            // Placement is re-sent on every preparation pass, so moves, rotations and depth
            // changes made after initialization reach the video.
            passPositionToSprites();
        }

        protected override void OnPositionChange()
        {
            // Base call
            base.OnPositionChange();
        }
        #endregion

        #region passPositionToSprites()
        /// <summary>
        /// Pass our updated position, rotation and depth to the video
        /// </summary>
        private void passPositionToSprites()
        {
            Video.SetPosition(ref renderRect);
            Video.SetRotation(renderRot, ref renderOrigin);
            Video.SetDepth(Position.Depth);
        }
        #endregion

        #region Focus Callback Methods
        protected override void OnFocus()
        {
            base.OnFocus();
        }

        protected override void OnUnfocus()
        {
            base.OnUnfocus();
        }
        #endregion

        #region OnUpdate()
        protected override void OnUpdate(float elapsedTime)
        {
            base.OnUpdate(elapsedTime);
        }
        #endregion
        
        #region OnDestroy()
        public override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();

            // Destroy the video pkg
            Video.Destroy();
        }
        #endregion

        #region Get/Set Methods
        #region checkResourcesReady()
        protected override bool checkResourcesReady()
        {
            // The && short-circuits, so the video is queried only once the base resources report
            // ready.
            return (base.checkResourcesReady() &&
                Video.IsReady());
        }
        #endregion

        #region OnAlphaChange()
        protected override void OnAlphaChange(byte newAlpha)
        {
            base.OnAlphaChange(newAlpha);
            // Keeps the video's alpha equal to the control's own alpha.
            Video.Alpha = newAlpha;
        }
        #endregion

        public void SetColor(ref XStyleManager.FontColor fontColor)
        {
            Video.SetColor(ref fontColor);
        }

        public void Play()
        {
            Video.Play();
        }

        public void Stop()
        {
            Video.Stop();
        }

        public void Pause()
        {
            Video.Pause();
        }

        public void Resume()
        {
            Video.Resume();
        }

        public void SetMute(bool mute)
        {
            Video.SetMute(mute);
        }
        #endregion

    }
}
