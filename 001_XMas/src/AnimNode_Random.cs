using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace XMas
{
    [Serializable]
    public class AnimNode_Random : AnimNode_BlendList
    {
        /// <summary>
        /// Per-child settings for random selection, kept parallel to the children of the blend
        /// list.
        /// </summary>
        public class Random_Data
        {
            private float _fRandomWeigth;
            private bool  _bCanRepeat;

            public float RandomWeigth
            {
                get { return _fRandomWeigth; }
                set { _fRandomWeigth = value; }
            }

            public bool CanRepeat
            {
                get { return _bCanRepeat; }
                set { _bCanRepeat = value; }
            }

            public Random_Data()
            {
                // By default every child gets weight 1, which gives equal odds, and cannot be
                // picked twice in a row.
                _fRandomWeigth = 1.0f;
                _bCanRepeat = false;
            }
        }

        protected const float _SerializationVersionRandom = 1.0f;
        protected List<Random_Data> _RandomDataList;


        /// <summary>
        /// Gets/Sets the list of random data certain byte [0-100]
        /// </summary>
        public List<Random_Data> RandomDataList
        {
            get { return _RandomDataList; }
            set { _RandomDataList = value; }
        }

        public AnimNode_Random()
        { }

    }
}
