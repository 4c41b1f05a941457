using System;
using System.Collections.Generic;

namespace XMas
{
    /// <summary>
    /// This node, blends two input animation upon a given parameter,
    /// this parameter is no longer linear, since we use a list to describe each node value
    /// </summary>
    [Serializable]
    public partial class AnimNode_RangeCrossFade : AnimNode_CrossFade
    {
        protected const float _SerializationVersionRangeCrossFade = 1.0f;
        /// <summary>
        /// Holds one value per child instead of a linear 0 to 1 split between the two inputs.
        /// </summary>
        protected List<float> _RangeValueList;
        protected bool        _bIsInEditor;

        public AnimNode_RangeCrossFade()
        {
        }

        /// <summary>
        /// Gets/Sets the range of values.
        /// </summary>
        public List<float> RangeValueList
        {
            get { return _RangeValueList; }
            set 
            { 
                _RangeValueList = value;
                // Assigning a new list re-runs UpdateRangeList straight away, so derived range
                // data never lags behind the list.
                UpdateRangeList();
            }
        }

        /// <summary>
        /// This function handle the new value set by the user in the editor.
        /// It is also called by the UpdateWeights function.
        /// </summary>
        /// <param name="iNewValue"></param>
        public override void HandleSliderMove(int iNewValue)
        {
            _fEditorValue = (float)iNewValue / 100.0f;
            // Marks the value as coming from the editor slider rather than from the reflected
            // property.
            _bIsInEditor = true;
        }

        /// <summary>
        /// Clear any pending anim end event.
        /// </summary>
        public override void PostUpdateWeights(TimeSpan elapsedTime)
        {
        }
    }
}
