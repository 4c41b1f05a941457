using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace XMas
{
    [Serializable]
    public partial class AnimNode_BlendList : AnimationNode
    {
        protected const float _SerializationVersionChild = 1.0f;
        /// <summary>
        /// One entry per child, giving how long that child takes to blend in when it becomes the
        /// active one.
        /// </summary>
        protected List<float> _BlendInTimesList;
        protected double      _BlendTotalTime;
        protected double      _BlendCurrentTime;
        protected int         _BlendNodeIdx;

        /// <summary>
        /// Gets the list describing how each child weight must be interpolated
        /// </summary>
        public List<float> BlendInTimesList
        {
            get { return _BlendInTimesList; }
            set { _BlendInTimesList = value; }
        }

        /// <summary>
        /// Doesnt send an animation end event.
        /// We can control when our children have ended.
        /// </summary>
        public override void PostUpdateWeights(TimeSpan elapsedTime)
        {
        }

        /// <summary>
        /// Fields are left at their defaults here; setup happens in the Initialize chain run by the
        /// base constructor.
        /// </summary>
        public AnimNode_BlendList()
        {
        }
    }
}
