using System;
using Microsoft.Xna.Framework;


namespace XMas
{
    /// <summary>
    /// Animation node, this is used to describe the animation node which will handle the
    /// skinning animation.
    /// </summary>
    [Serializable]
    public partial class AnimNode_Animation : AnimationNode
    {
        protected const float _SerializationVersionChild = 1.0f;
        protected string _AnimName;
        protected bool _bLoop;
        protected float _fRate;
        protected int _iCurrentKeyframe;

        /// <summary>
        /// Cleared once the end event is sent, so a looping animation reports its end once per loop
        /// rather than on every frame past the end.
        /// </summary>
        protected bool _bCanSendEndAnimEvent;        // Whether or not this animation has already 
                                                // send an end animation message this loop.
                                                // If we loop this animation, users will receive
                                                // a new message on the new loop.
        protected bool _bRewindAtZeroWeight;     // This allow control users to "reset" the animation
                                                // when it leaves the animation blend  tree.
        protected bool _bSendAnimEndEvent;       // This value allow Control nodes to know which nodes
                                                // should receive the end animation events notices.

        #region Getters and Setters

        /// <summary>
        /// Gets/Sets the animation Name based on the model loaded
        /// </summary>
        public string AnimName
        {
            get { return _AnimName; }
            set 
            { 
                _AnimName = value;

                // Set also the node name
                if(_AnimName.Length > 0)
                {
                    _strName = value;
                }

                // Update the AnimationClip reference
                SetNewClip();
            }
        }

        /// <summary>
        /// Gets/Sets the if the animation is going to loop from frame 0 up to numFrames
        /// </summary>
        public bool Loop
        {
            get { return _bLoop; }
            set { _bLoop = value; }
        }

        /// <summary>
        /// Gets/Sets the Frame rate for the animation
        /// </summary>
        public float Rate
        {
            get { return _fRate; }
            set { _fRate = value; }
        }

        /// <summary>
        /// Gets/Sets the control flow for rewinding the animation when the weight goes
        /// to zero.
        /// </summary>
        public bool RewindAtZeroWeight
        {
            get { return _bRewindAtZeroWeight; }
            set { _bRewindAtZeroWeight = value; }
        }

        /// <summary>
        /// Gets/Sets the control flow which indicates if this node must send events if
        /// the node has ended the animation
        /// </summary>
        public bool SendAnimEndEvent
        {
            get { return _bSendAnimEndEvent; }
            set { _bSendAnimEndEvent = value; }
        }

        // Override the Reflexion Property
        /// <summary>
        /// Gets/Sets the property
        /// </summary>
        public override string ReflexionProperty
        {
            get
            {
                return base.ReflexionProperty;
            }
            set
            {
                base.ReflexionProperty = value;
            }
        }

        /// <summary>
        /// Get the current milisecond in the play
        /// </summary>
        public int CurrentKeyframe
        {
            get {return _iCurrentKeyframe;}
        }
        #endregion

        /// <summary>
        /// Returns the own value
        /// </summary>
        /// <returns></returns>
        protected override float GetValue()
        {
            return 1.0f;
        }

        /// <summary>
        /// Updates the node current value.
        /// </summary>
        /// <param name="DeltaSeconds"></param>
        public override void UpdateWeights(double DeltaSeconds)
        {
            // Animation nodes are leaves, so their own value is a constant 1; the weight they
            // actually play at comes from IncomeWeigth set by their parents.
            _fCurrentValue = GetValue();
        }

        /// <summary>
        /// This function is never called since this animation do not contain
        /// any index.
        /// </summary>
        /// <param name="iNewValue"></param>
        public override void HandleSliderMove(int iNewValue)
        {
        }

        public AnimNode_Animation()
        {
        }

    }
}
