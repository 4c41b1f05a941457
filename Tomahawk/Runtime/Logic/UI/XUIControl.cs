using System.Xml.Serialization;
using Tomahawk.Serialization.SerialBoost;

namespace Tomahawk.Runtime.Logic.UI
{
    /// <summary>
    /// A UI object that holds child controls. The children read from an archetype are registered
    /// as world children when the control initializes, so they are initialized, updated and
    /// destroyed with it.
    /// </summary>
    public class XUIControl : XUIObject
    {
        [XmlElement("Controls")]
        public SerializableList<XUIControl> ChildControls = new SerializableList<XUIControl>();

        private XUIScene parentUIScene;

        /// <summary>
        /// The scene this control belongs to; null for a scene itself and for a control that
        /// was never added to one.
        /// </summary>
        [XmlIgnore]
        public XUIScene ParentUIScene
        {
            get { return this.parentUIScene; }
        }

        /// <summary>
        /// The scene handed down to the children: this control when it is a scene, otherwise
        /// its own scene.
        /// </summary>
        private XUIScene childrenScene
        {
            get
            {
                XUIScene scene = this as XUIScene;
                return scene != null ? scene : this.parentUIScene;
            }
        }

        /// <summary>
        /// Children are registered before OnInitialize, so a scene can index them there, and they
        /// are initialized after it, so they can use their parent's state.
        /// </summary>
        protected override void OnRegisterChildren()
        {
            base.OnRegisterChildren();

            if (this.ChildControls != null)
            {
                foreach (XUIControl child in this.ChildControls)
                {
                    child.parentUIScene = this.childrenScene;
                    RegisterAsChildren(child);
                }
            }
        }

        /// <summary>
        /// Passes the new control on to the scene, which indexes it by name.
        /// </summary>
        protected virtual void OnControlAddded(XUIControl control)
        {
            if (this.parentUIScene != null)
            {
                this.parentUIScene.OnControlAddded(control);
            }
        }

        protected virtual void OnControlRemoved(XUIControl control)
        {
            if (this.parentUIScene != null)
            {
                this.parentUIScene.OnControlRemoved(control);
            }
        }

        /// <summary>
        /// Runs once per frame before drawing, parents before their children.
        /// </summary>
        protected virtual void OnPreRender()
        {
            if (this.ChildControls != null)
            {
                foreach (XUIControl child in this.ChildControls)
                {
                    if (!child.MarkedForDestruction)
                    {
                        child.OnPreRender();
                    }
                }
            }
        }
    }
}
