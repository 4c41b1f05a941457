using System;

namespace XMas
{
    /// <summary>
    /// This node, blends two input animations upon a given parameter
    /// </summary>
    [Serializable]
    public partial class AnimNode_CrossFade : AnimationNode
    {
        protected const float _SerializationVersionChild = 1.0f;

        /// <summary>
        /// Rates are per second, so the change applied on a frame scales with the elapsed time.
        /// With both left at the default of 0, the speed adds nothing.
        /// </summary>
        protected float _UpSpeed;   // animation blend rate per second when the parameter is
                                     // moved upside
        protected float _DownSpeed; // animation blend rate per second when the parameter is
        // moved downside

        public AnimNode_CrossFade()
        {
        }

        /// <summary>
        /// Gets/Sets UpSpeed
        /// </summary>
        public float UpSpeed
        {
            get { return _UpSpeed; }
            set { _UpSpeed = value; }
        }

        /// <summary>
        /// Gets/Sets DownSpeed
        /// </summary>
        public float DownSpeed
        {
            get { return _DownSpeed; }
            set { _DownSpeed = value; }
        }

        /// <summary>
        /// Called from the constructor.
        /// This function initializes all the reflection
        /// </summary>
        /// <param name="ID"></param>
        protected override void Initialize(Guid ID)
        {
            base.Initialize(ID);

            _strName = "Cross Fade";
            // The first child starts with full weight and the second with none, so before any
            // slider move the output is entirely Element 0.
            AddChild("Element 0", 1.0f);
            AddChild("Element 1", 0);

            // Set after the two AddChild calls, so the editor cannot add a third input to this
            // two-way blend.
            _bFixedChildren = true;
            _UpSpeed = 0;
            _DownSpeed = 0;
            _CategoryName = "Control Nodes";
        }

        /// <summary>
        /// This function handle the new value set by the user in the editor.
        /// </summary>
        /// <param name="iNewValue"></param>
        public override void HandleSliderMove(int iNewValue)
        {
            // Maps the slider's 0 to 100 onto 0.0 to 1.0, the scale GetEditorValue converts back
            // from.
            _fEditorValue = (float)iNewValue/100.0f;
        }

        /// <summary>
        /// Just a normal node.
        /// </summary>
        public override void PostUpdateWeights(TimeSpan elapsedTime)
        {
        }
    }
}
