/*
 * Base for components owned by an XActor; the owner starts null and is set only through the
 * internal SetOwner.
 */
namespace Tomahawk.Runtime.Logic
{
    public abstract class XComponent : XObject
    {
        /// the actor handling this component
        private XActor owner;
        public XActor Owner
        {
            get { return owner; }
        }

        internal void SetOwner(XActor ownerActor)
        {
            this.owner = ownerActor;
        }
    }
}
