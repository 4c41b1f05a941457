using System;

namespace XMas
{
    public partial class AnimNode_Start : AnimationNode
    {
        /// <summary>
        /// Sends the constant root weight through the single output.
        /// </summary>
        /// <param name="DeltaSeconds"></param>
        public override void UpdateWeights(double DeltaSeconds)
        {
            _fCurrentValue = GetValue();
            _animNodeItemList[0]._fLocalWeigth = _fCurrentValue;
        }
    }
}
