using System;

namespace XMas
{
    /// <summary>
    /// AnimationNodeItem describes an union between animation nodes, these unions
    /// are used to describe the graph tree following the parent-son structure.
    /// </summary>
    [Serializable]
    public class AnimationNodeItem
    {
        protected const float _SerializationVersion = 1.0f;
        private string _strText;
        /// <summary>
        /// Guid of the child node, not a direct reference, so links survive serialization and are
        /// resolved again after loading.
        /// </summary>
        private Guid _IDdestination;

        /// <summary>
        /// Public fields rather than properties, so the weight pass can write them directly;
        /// LocalWeigth and AcumWeigth only read them.
        /// </summary>
        public float _fLocalWeigth; // Simple last added income weigth
        /// <summary>
        /// Grows once per parent that feeds this child, so it must be reset before each weight pass
        /// or weights build up across frames.
        /// </summary>
        public float _fAcumWeigth;  // Acummulation of all childs weigth

        #region Getters and Setters

        /// <summary>
        /// Gets/Sets the text that will be drawn on the animation editor.
        /// </summary>
        public string Text
        {
            get { return _strText; }
            set 
            { 
                _strText = value;
            }
        }

        /// <summary>
        /// Gets the child node Id where parent nodes must send the blending info
        /// </summary>
        public Guid DestinationGuid
        {
            get {return _IDdestination;}
            set {_IDdestination = value;}
        }

        /// <summary>
        /// Describes the last added weigth sent by the parent. This values is accumulated
        /// depending on the number of parents.
        /// </summary>
        public float LocalWeigth
        {
            get {return _fLocalWeigth;}
        }

        /// <summary>
        /// This is an accumulation of all parents weigths sent to the current child.
        /// This information must be scaled by all parents weigth to work, we store
        /// each parent weigth at UpdateWeigths function call.
        /// </summary>
        public float AcumWeigth
        {
            get { return _fAcumWeigth; }
        }
        #endregion
    }
}
