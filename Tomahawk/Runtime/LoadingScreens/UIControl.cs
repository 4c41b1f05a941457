/*
 * Abstract base for a tree of screen controls whose layout is read from XML attributes and
 * elements, with child controls nested under ChildControls. Load, Localize and AddToCanvas each
 * act on a control and then recurse depth-first into its children, and AddToCanvas registers a
 * parent before its children. PreRender walks the same tree, composing each control's scale,
 * rotation and position with its parent's to fill the protected Render fields. A dirty flag, set
 * when EffectChannel or Depth actually changes, is cleared during PreRender and reported up the
 * tree, so the caller learns whether any control in it changed.
 */
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Tomahawk.Serialization.SerialBoost;
using System;

namespace Tomahawk.Runtime.LoadingScreens
{
    public abstract class UIControl
    {
        /// <summary>
        /// Starts true so the first PreRender reports a change; the setters OR a change into it
        /// rather than overwrite it, so a pending flag survives a later assignment of the same
        /// value.
        /// </summary>
        protected bool dirtySprite = true;
        [XmlAttribute("Name")]
        public string Name = "";
        [XmlAttribute("Visible")]
        public bool Visible = true;
        [XmlAttribute("Left")]
        public int Left = 0;
        [XmlAttribute("Top")]
        public int Top = 0;
        protected string effectChannel = "";
        [XmlAttribute("Width")]
        public int Width = 1280;
        [XmlAttribute("Height")]
        public int Height = 720;

        protected float depth = 0.0f;
        [XmlAttribute("Rotation")]
        public float Rotation;
        [XmlElement("Scale")]
        public Vector2 Scale = Vector2.One;
        [XmlElement("Origin")]
        public Vector2 Origin = Vector2.Zero;
        [XmlAttribute("Localized")]
        public bool Localized = false;

        [XmlElement("ChildControls")]
        public SerializableList<UIControl> children = new SerializableList<UIControl>();

        protected Rectangle ScreenRectangle;
        /// <summary>
        /// Filled by PreRender, not serialized since XmlSerializer skips non-public fields;
        /// RenderRectangle holds the position and scaled size, while RenderScale and RenderRotation
        /// hold the values composed with all ancestors.
        /// </summary>
        protected Rectangle RenderRectangle;
        protected Vector2 RenderScale;
        protected Vector2 RenderOrigin;
        protected float RenderRotation;

        [XmlAttribute("EffectChannel")]
        public string EffectChannel
        {
            get { return effectChannel; }
            set
            {
                // Marks dirty only when the value differs, so assigning "Default" over "Default"
                // leaves the flag as it was.
                dirtySprite |= effectChannel != value;
                effectChannel = value;
            }
        }

        [XmlAttribute("Depth")]
        public float Depth 
        {
            get { return depth; }
            set 
            {
                dirtySprite |= depth != value;
                depth = value;
            }
        }


        protected UIControl() { }

        internal abstract void Render(UICanvas canvas, SpriteBatch spriteBatch);

        internal virtual void Load(ContentManager contentManager, Tomahawk.Runtime.Localization.LocalizationManager localizationManager)
        {
            for (int i = 0; i < this.children.Count; i++)
            {
                this.children[i].Load(contentManager, localizationManager);
            }
        }

        internal void AddToCanvas(UICanvas canvas)
        {
            canvas.AddSprite(this);

            for (int i = 0; i < this.children.Count; i++)
            {
                this.children[i].AddToCanvas(canvas);
            }
        }

        internal virtual void Localize(ContentManager contentManager, Tomahawk.Runtime.Localization.LocalizationManager localizationManager)
        {
            for (int i = 0; i < this.children.Count; i++)
            {
                this.children[i].Localize(contentManager, localizationManager);
            }
        }

        /// <summary>
        /// Depth-first, pre-order search with case-insensitive name matching. A name match whose
        /// type is not T yields null for that whole subtree, because its children are not searched,
        /// and the caller's loop moves on to the next sibling.
        /// </summary>
        internal T FindControlByName<T>(string name) where T : UIControl
        {
            if (string.Compare(this.Name, name, true) == 0)
            {
                return this as T;
            }

            for (int i = 0; i < this.children.Count; i++)
            {
                T result = this.children[i].FindControlByName<T>(name);

                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Callers pass the parent's RenderRectangle, RenderScale and RenderRotation by ref; the
        /// return value is true if this control or any descendant was dirty.
        /// </summary>
        internal bool PreRender(ref Rectangle parentRectangle, ref Vector2 parentScale, float parentRotation)
        {
            // This control's flag is read and cleared before recursing, so each change is reported
            // once.
            bool updatedSprite = this.dirtySprite;
            this.dirtySprite = false;

            this.RenderScale = parentScale * Scale;
            this.RenderRotation = parentRotation + this.Rotation;

            // Left and Top are offsets in the parent's frame: they are scaled by the parent scale
            // and rotated by the parent rotation only. Example: parent at (100,50), scale 2,
            // rotation pi/2, Left 10, Top 0 gives offset (20,0), rotated to (0,20), so X=100 and
            // Y=70.
            float parentRotationSin = (float)Math.Sin((double)parentRotation);
            float parentRotationCos = (float)Math.Cos((double)parentRotation);

            Vector2 offset = Vector2.Zero;
            offset.X = this.Left * parentScale.X;
            offset.Y = this.Top * parentScale.Y;

            this.RenderRectangle.X = (int)Math.Round((double)(parentRectangle.X + offset.X * parentRotationCos - offset.Y * parentRotationSin));
            this.RenderRectangle.Y = (int)Math.Round((double)(parentRectangle.Y + offset.Y * parentRotationCos + offset.X * parentRotationSin));
            // Size uses the full composed scale and truncates toward zero, e.g. RenderScale.X 0.5
            // with Width 101 gives 50.
            this.RenderRectangle.Width = (int)(this.RenderScale.X * this.Width);
            this.RenderRectangle.Height = (int)(this.RenderScale.Y * this.Height);
            
            this.RenderOrigin = this.Origin;

            for (int i = 0; i < this.children.Count; i++)
            {
                // Children receive this control's computed values as their parent values. The OR
                // keeps every child visited even after a change is found, so all dirty flags in
                // the tree are cleared.
                updatedSprite |= this.children[i].PreRender(ref RenderRectangle, ref RenderScale, RenderRotation);
            }

            return updatedSprite;
        }
        
    }
}
