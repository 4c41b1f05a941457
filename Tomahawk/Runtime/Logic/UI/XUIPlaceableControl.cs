using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;

namespace Tomahawk.Runtime.Logic.UI
{
    /// <summary>
    /// A control with a place on the canvas, that can take the focus and be activated by the
    /// user. Its placement is relative to the nearest placeable parent (or to the virtual canvas)
    /// and is resolved into the render fields every frame in OnPreRender.
    /// </summary>
    public class XUIPlaceableControl : XUIControl
    {
        #region Nested types
        /// <summary>
        /// Edge of the parent a control sticks to. Stored as int, so the order is part of the
        /// data format.
        /// </summary>
        public enum DockingModes
        {
            /// <summary>Placed at Left/Top with its own size.</summary>
            None,
            /// <summary>Along the parent's top edge, parent wide.</summary>
            Top,
            /// <summary>Along the parent's bottom edge, parent wide.</summary>
            Bottom,
            /// <summary>Along the parent's left edge, parent high.</summary>
            Left,
            /// <summary>Along the parent's right edge, parent high.</summary>
            Right,
            /// <summary>Covers the whole parent.</summary>
            Fill
        }

        /// <summary>
        /// Placement of a control in virtual canvas units, relative to its parent.
        /// </summary>
        public class PositioningInfo
        {
            [XmlAttribute("top")]
            public float Top;
            [XmlAttribute("left")]
            public float Left;
            [XmlAttribute("width")]
            public float Width;
            [XmlAttribute("height")]
            public float Height;
            /// <summary>
            /// Radians, added to the parent's rotation.
            /// </summary>
            [XmlAttribute("rotation")]
            public float Rotation;
            [XmlAttribute("scaleX")]
            public float ScaleX = 1.0f;
            [XmlAttribute("scaleY")]
            public float ScaleY = 1.0f;
            /// <summary>
            /// Pivot of rotation and scale, in the control's own units.
            /// </summary>
            [XmlAttribute("originX")]
            public float OriginX;
            [XmlAttribute("originY")]
            public float OriginY;
            [XmlAttribute("docking")]
            public DockingModes Docking;
            [XmlAttribute("depth")]
            public float Depth;
        }

        /// <summary>
        /// UINames of the controls that take the focus when navigating from this one; an empty
        /// name means there is nothing that way.
        /// </summary>
        public class FocusReference
        {
            [XmlAttribute("left")]
            public string Left = "";
            [XmlAttribute("right")]
            public string Right = "";
            [XmlAttribute("up")]
            public string Up = "";
            [XmlAttribute("down")]
            public string Down = "";
        }
        #endregion

        [XmlElement("Position")]
        public PositioningInfo Position = new PositioningInfo();

        [XmlAttribute("effectChannel")]
        public string EffectChannel;

        [XmlElement("Focus")]
        public FocusReference FocusReferences = new FocusReference();

        [XmlAttribute("canFocus")]
        public bool CanHaveFocus;

        #region Render data
        /// <summary>
        /// Screen placement worked out from Position and the parents, in virtual canvas units.
        /// </summary>
        protected Rectangle renderRect;
        protected float renderRot;
        protected Vector2 renderOrigin;
        protected Vector2 renderScale = Vector2.One;
        #endregion

        #region Capabilities
        /// <summary>
        /// Whether the focused control reacts to the activate button (Enter or A).
        /// </summary>
        public virtual bool CanActivate
        {
            get { return true; }
        }

        /// <summary>
        /// Whether left and right move the focus away from this control.
        /// </summary>
        public virtual bool CanNavigateHorizontally
        {
            get { return true; }
        }

        /// <summary>
        /// Whether up and down move the focus away from this control.
        /// </summary>
        public virtual bool CanNavigateVertically
        {
            get { return true; }
        }
        #endregion

        #region Visibility and alpha
        private bool visible = true;

        /// <summary>
        /// Hiding a control hides its placeable children as well.
        /// </summary>
        [XmlIgnore]
        public bool Visible
        {
            get { return this.visible; }
            set
            {
                if (this.visible != value)
                {
                    this.visible = value;
                    OnChangeVisibility(value);
                }

                if (this.ChildControls != null)
                {
                    foreach (XUIControl child in this.ChildControls)
                    {
                        XUIPlaceableControl placeable = child as XUIPlaceableControl;
                        if (placeable != null)
                        {
                            placeable.Visible = value;
                        }
                    }
                }
            }
        }

        private byte alpha = 255;

        [XmlIgnore]
        public byte Alpha
        {
            get { return this.alpha; }
            set
            {
                this.alpha = value;
                OnAlphaChange(value);
            }
        }

        protected virtual void OnChangeVisibility(bool newValue)
        {
        }

        protected virtual void OnAlphaChange(byte newAlpha)
        {
        }
        #endregion

        #region Placement
        public void SetPosition(float x, float y)
        {
            this.Position.Left = x;
            this.Position.Top = y;
            OnPositionChange();
        }

        /// <summary>
        /// Rotation in radians around origin, given in the control's own units.
        /// </summary>
        public void SetRotation(float rotation, Vector2 origin)
        {
            this.Position.Rotation = rotation;
            this.Position.OriginX = origin.X;
            this.Position.OriginY = origin.Y;
            OnPositionChange();
        }

        /// <summary>
        /// Scales the control keeping the pivot (in the control's own units) in place.
        /// </summary>
        public void SetScale(Vector2 scale, Vector2 pivot)
        {
            this.Position.ScaleX = scale.X;
            this.Position.ScaleY = scale.Y;
            this.Position.OriginX = pivot.X;
            this.Position.OriginY = pivot.Y;
            OnPositionChange();
        }

        /// <summary>
        /// Called when Position was changed through SetPosition, SetRotation or SetScale; the new
        /// placement reaches the sprites on the next OnPrepareSpritesForRendering.
        /// </summary>
        protected virtual void OnPositionChange()
        {
        }

        /// <summary>
        /// Called when the render fields changed and the sprites must follow.
        /// </summary>
        protected virtual void OnPrepareSpritesForRendering()
        {
        }

        /// <summary>
        /// Works out renderRect, renderRot, renderOrigin and renderScale from Position and the
        /// nearest placeable parent's render fields. Like the loading screen controls, the
        /// offset from the parent is scaled and turned by the parent.
        /// </summary>
        private void updateRenderData()
        {
            Rectangle parentRect;
            Vector2 parentScale = Vector2.One;
            float parentRot = 0.0f;

            XUIPlaceableControl parentControl = this.Parent as XUIPlaceableControl;
            if (parentControl != null)
            {
                parentRect = parentControl.renderRect;
                parentScale = parentControl.renderScale;
                parentRot = parentControl.renderRot;
            }
            else
            {
                parentRect = new Rectangle(0, 0,
                    Engine.Instance.EngineConfiguration._Video.virtualCanvasWidth,
                    Engine.Instance.EngineConfiguration._Video.virtualCanvasHeight);
            }

            this.renderScale.X = parentScale.X * this.Position.ScaleX;
            this.renderScale.Y = parentScale.Y * this.Position.ScaleY;
            this.renderRot = parentRot + this.Position.Rotation;
            this.renderOrigin.X = this.Position.OriginX;
            this.renderOrigin.Y = this.Position.OriginY;

            // Size and offset inside the parent, in the parent's units.
            float left = this.Position.Left;
            float top = this.Position.Top;
            float width = this.Position.Width;
            float height = this.Position.Height;
            float parentWidth = parentScale.X != 0.0f ? parentRect.Width / parentScale.X : 0.0f;
            float parentHeight = parentScale.Y != 0.0f ? parentRect.Height / parentScale.Y : 0.0f;

            switch (this.Position.Docking)
            {
                case DockingModes.Top:
                    left = 0.0f; top = 0.0f; width = parentWidth;
                    break;
                case DockingModes.Bottom:
                    left = 0.0f; top = parentHeight - height; width = parentWidth;
                    break;
                case DockingModes.Left:
                    left = 0.0f; top = 0.0f; height = parentHeight;
                    break;
                case DockingModes.Right:
                    left = parentWidth - width; top = 0.0f; height = parentHeight;
                    break;
                case DockingModes.Fill:
                    left = 0.0f; top = 0.0f; width = parentWidth; height = parentHeight;
                    break;
            }

            // The pivot stays in place while scaling: it moves by origin * (1 - scale).
            left += this.Position.OriginX * (1.0f - this.Position.ScaleX);
            top += this.Position.OriginY * (1.0f - this.Position.ScaleY);

            float offsetX = left * parentScale.X;
            float offsetY = top * parentScale.Y;
            float sin = (float)Math.Sin(parentRot);
            float cos = (float)Math.Cos(parentRot);

            this.renderRect.X = (int)Math.Round(parentRect.X + offsetX * cos - offsetY * sin);
            this.renderRect.Y = (int)Math.Round(parentRect.Y + offsetY * cos + offsetX * sin);
            this.renderRect.Width = (int)(width * this.renderScale.X);
            this.renderRect.Height = (int)(height * this.renderScale.Y);
        }
        #endregion

        /// <summary>
        /// The render fields are ready before the subclasses' OnInitialize hands them to their
        /// sprites; the parent is initialized first, so its fields are ready too.
        /// </summary>
        protected override void OnInitialize()
        {
            updateRenderData();

            base.OnInitialize();
        }

        /// <summary>
        /// Works the placement out again and lets the sprites follow when it changed; children
        /// come after, so they see the new placement.
        /// </summary>
        protected override void OnPreRender()
        {
            if (this.Initialized)
            {
                Rectangle oldRect = this.renderRect;
                float oldRot = this.renderRot;
                Vector2 oldOrigin = this.renderOrigin;
                Vector2 oldScale = this.renderScale;

                updateRenderData();

                if (oldRect != this.renderRect || oldRot != this.renderRot
                    || oldOrigin != this.renderOrigin || oldScale != this.renderScale)
                {
                    OnPrepareSpritesForRendering();
                }
            }

            base.OnPreRender();
        }

        #region Focus and activation
        private bool focused;

        public bool Focused
        {
            get { return this.focused; }
        }

        /// <summary>
        /// Gives this control the scene's focus; the scene takes it away from the control that
        /// had it. backwards tells that the user moved back (left or up) to reach this control.
        /// </summary>
        public void Focus(bool backwards)
        {
            if (this.ParentUIScene != null)
            {
                this.ParentUIScene.SetFocusedControl(this);
            }

            this.focused = true;
            OnFocus();
        }

        public void Unfocus()
        {
            if (this.focused)
            {
                this.focused = false;
                OnUnfocus();
            }
        }

        public void UserActivate()
        {
            OnUserActivate();
        }

        protected virtual void OnFocus()
        {
        }

        protected virtual void OnUnfocus()
        {
        }

        protected virtual void OnUserActivate()
        {
        }
        #endregion
    }
}
