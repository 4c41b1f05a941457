using System;

namespace XMas
{
    /// <summary>
    /// This node holds the gender-heigth model, it doesnt modify any parameter if it should
    /// just rest his children upon the input given, which is always constant.
    /// </summary>
    [Serializable]
    public partial class AnimNode_Start : AnimationNode
    {
        protected const float _SerializationVersionChild = 1.0f;
        
        public AnimNode_Start()
        {
        }

        /// <summary>
        /// Gets/Sets the property
        /// </summary>
        public override string ReflexionProperty
        {
            get
            {
                // Passes straight through to the base, so setting this still only stores the
                // string.
                return base.ReflexionProperty;
            }
            set
            {
                base.ReflexionProperty = value;
            }
        }

        /// <summary>
        /// Gets/Sets the Name , this function is used to modify the GenderHeight
        /// </summary>
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // Goes through the base setter so that OnNameChanged still fires.
                base.Name = value;
            }
        }

        /// <summary>
        /// Called from the constructor.
        /// This function initializes all the reflection
        /// </summary>
        /// <param name="ID"></param>
        protected override void Initialize(Guid ID)
        {
            base.Initialize(ID);

            _strName = "Start Node";
            // The single output always carries weight 1.0, and this is the root weight the rest of
            // the tree is scaled from.
            AddChild("Start", 1.0f);

            // Set after AddChild, so the one Start output stays the only child.
            _bFixedChildren = true; //prevent the moving of more nodes that one on the editor
            // Fixed at 1.0 so the editor shows a full slider, matching GetValue.
            _fEditorValue = 1.0f;
            _CategoryName = "Start Nodes";
        }

        /// <summary>
        /// Returns the constant value of 1.0f
        /// </summary>
        /// <returns></returns>
        protected override float GetValue()
        {
            // Constant, so the root weight never changes with time or with the slider.
            return 1.0f;
        }

        /// <summary>
        /// Clear any pending event.
        /// </summary>
        public override void PostUpdateWeights(TimeSpan elapsedTime)
        {
        }

        /// <summary>
        /// This node cannot be modified from within the application
        /// </summary>
        /// <param name="iNewValue"></param>
        public override void HandleSliderMove(int iNewValue)
        {
        }
    }
}
