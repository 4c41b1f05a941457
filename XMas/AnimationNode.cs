using System;
using System.Collections.Generic;

namespace XMas
{
    /// <summary>
    /// Define una pale de animacion, el intercambio de parametros para las animaciones las cuales estan
    /// referenciando al m–do
    /// </summary>
    [Serializable]
    public abstract partial class AnimationNode
    {
        /// <summary>
        /// Version number shared by every node type for serialized data; derived classes keep their
        /// own child version beside it.
        /// </summary>
        protected const float _SerializationVersion = 1.0f;
        protected Guid _ID;
        protected string _strName;
        protected string _ReflexionProperty;

        protected bool _bFixedChildren = false;
        /// <summary>
        /// Stored as a fraction, so the slider range 0 to 100 maps to 0.0 to 1.0 here.
        /// </summary>
        protected float _fEditorValue = 0; // Value only used to store the edition value
        protected float _fCurrentValue = 0; //Value calculated when calling the blending function        
        protected float _fIncomeWeigth = 0; //Value calculated when calling blending function
        protected int _iEditorX = 0; //Last stored editor position
        protected int _iEditorY = 0;
        protected List<AnimationNodeItem> _animNodeItemList;
        protected List<AnimationNode> _parentNodes;
        protected object _reflexionObject; // holds de caller object
        protected string _CategoryName;
            
        // Delegate used to announce the name has been modified so all the AnimationNodeItem items
        // can update their text
        public delegate void NameChangedEvent(AnimationNode animNode);
        public event NameChangedEvent OnNameChanged;

        #region Getters and Setters
        /// <summary>
        /// Only purpose of this function is to handle the conversion from float to int, only
        /// usefull for some inherited nodes which cannot be set from float to integer.
        /// </summary>
        /// <returns>editor node value per 100</returns>
        public virtual int GetEditorValue()
        {
            // Inverse of the slider conversion: an editor value of 0.35 gives 35. The cast
            // truncates, so 0.999 gives 99 rather than 100.
            return (int)( _fEditorValue * 100.0f );
        }

        /// <summary>
        /// Returns the Node id, each node has a reandom Id generated at the creation time.
        /// </summary>
        public Guid ID 
        {
            get {return _ID;}
        }

        /// <summary>
        /// Gets/Sets the node Name
        /// </summary>
        public virtual string Name
        {
            get { return _strName; }
            set 
            { 
                _strName = value;

                // Checked for null because the event has no subscribers until node items attach to
                // it; Name may be set before any exist.
                if(OnNameChanged != null)
                {
                    // Call the event
                    OnNameChanged(this);
                }

            }
        }


        /// <summary>
        /// Gets/Sets the Property to reflexion on.
        /// </summary>
        public virtual string ReflexionProperty 
        {
            get { return _ReflexionProperty; }
            set { _ReflexionProperty = value; }
        }

        /// <summary>
        /// Returns the item list , the item list must be created and filled 
        /// on the derived classes.
        /// </summary>
        public List<AnimationNodeItem> ItemList 
        {
            get {return _animNodeItemList;}
        }

        /// <summary>
        /// Gets//sets parent nodes list
        /// </summary>
        public List<AnimationNode> ParentNodes
        {
            get { return _parentNodes; }
        }

        /// <summary>
        /// returns true is the number of children is fixed, this is, if this node cannot
        /// have more children more than the inherited classes said.
        /// </summary>
        public bool FixedChildren
        {
            get { return _bFixedChildren; }
        }

        /// <summary>
        /// Returns Node weight, sum of all parent nodes
        /// </summary>
        public float IncomeWeigth 
        {
            get { return _fIncomeWeigth; }
            set { _fIncomeWeigth = value; }
        }

        /// <summary>
        /// Gets/Sets the X Position on the Editor.
        /// Sotored on save.
        /// </summary>
        public int EditorX 
        {
            get {return _iEditorX;}
            set {_iEditorX = value;}
        }

        /// <summary>
        /// Gets/Sets the Y Position on the Editor.
        /// Sotored on save.
        /// </summary>
        public int EditorY
        {
            get {return _iEditorY;}
            set {_iEditorY = value;}
        }

        /// <summary>
        /// Gets/Sets the item reflexion object
        /// </summary>
        public object ReflexionObject
        {
            get { return _reflexionObject; }
            set { _reflexionObject = value; }
        }

        /// <summary>
        /// Gets the Category name, and empty one if the category has not been 
        /// set already
        /// </summary>
        public string CategoryName
        {
            get { return _CategoryName; }
        }
        #endregion

        /// <summary>
        /// This function is called when the node becomes the active one on the animation
        /// </summary>
        public virtual void OnBecomeActive()
        {
        }

        /// <summary>
        /// This function is called when the node stops being the active one on the animation
        /// </summary>
        public virtual void OnBecomeInactive()
        {
        }

        /// <summary>
        /// Merly virtual function to handle the received animation end.
        /// </summary>
        /// <param name="sender"></param>
        public virtual void OnChildAnimEnd(AnimNode_Animation sender)
        {
        }

        /// <summary>
        /// Handle the update of the slider value.
        /// </summary>
        /// <param name="iNewValue"></param>
        public abstract void HandleSliderMove(int iNewValue);

        /// <summary>
        /// This function is the one that actually calculates the animation node and all the
        /// node tree weight.
        /// </summary>
        /// <param name="DeltaSeconds"> Delta seconds since last refresh</param>
        public abstract void UpdateWeights(double DeltaSeconds);

        /// <summary>
        /// Constructor class needs an ID.
        /// </summary>
        public AnimationNode(Guid ID)
        {
            // Initialize is virtual and runs from the base constructor, so derived overrides
            // execute before the derived constructor body. They must not depend on fields that the
            // derived constructor sets.
            Initialize(ID);
        }
    }
}
