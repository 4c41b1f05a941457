// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.GameComponentCollection).
using System;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Names the component added to or removed from a collection.
    /// </summary>
    public class GameComponentCollectionEventArgs : EventArgs
    {
        private IGameComponent gameComponent;

        public GameComponentCollectionEventArgs(IGameComponent gameComponent)
        {
            this.gameComponent = gameComponent;
        }

        public IGameComponent GameComponent
        {
            get { return this.gameComponent; }
        }
    }

    /// <summary>
    /// The game's components; each one may be added once.
    /// </summary>
    public sealed class GameComponentCollection : Collection<IGameComponent>
    {
        public event EventHandler<GameComponentCollectionEventArgs> ComponentAdded;
        public event EventHandler<GameComponentCollectionEventArgs> ComponentRemoved;

        protected override void InsertItem(int index, IGameComponent item)
        {
            if (this.IndexOf(item) != -1)
                throw new ArgumentException("Cannot add the same game component to a collection twice.");
            base.InsertItem(index, item);
            if (item != null && this.ComponentAdded != null)
                this.ComponentAdded(this, new GameComponentCollectionEventArgs(item));
        }

        protected override void RemoveItem(int index)
        {
            IGameComponent item = this[index];
            base.RemoveItem(index);
            if (item != null && this.ComponentRemoved != null)
                this.ComponentRemoved(this, new GameComponentCollectionEventArgs(item));
        }

        protected override void ClearItems()
        {
            while (this.Count > 0)
                this.RemoveItem(this.Count - 1);
        }

        protected override void SetItem(int index, IGameComponent item)
        {
            throw new NotSupportedException("Components cannot be replaced; remove and add them.");
        }
    }
}
