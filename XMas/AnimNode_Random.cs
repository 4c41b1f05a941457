using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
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

        protected int _iRandomIdx = -1; // Child picked to play next, -1 before the first pick
        private Random _random = new Random();

        public AnimNode_Random()
        { }

        /// <summary>
        /// Called from the constructor.
        /// </summary>
        /// <param name="ID"></param>
        protected override void Initialize(Guid ID)
        {
            base.Initialize(ID);

            _strName = "Random";
            _RandomDataList = new List<Random_Data>();
        }

        /// <summary>
        /// Returns the index of the child picked at random, picking one on the first call.
        /// </summary>
        /// <returns></returns>
        protected override float GetValue()
        {
            if (_iRandomIdx < 0)
            {
                _iRandomIdx = PickRandomChild();
            }
            return _iRandomIdx;
        }

        /// <summary>
        /// When the playing child ends, another one is picked for the next update.
        /// </summary>
        /// <param name="sender"></param>
        public override void OnChildAnimEnd(AnimNode_Animation sender)
        {
            if (_BlendNodeIdx >= 0 && _animNodeItemList[_BlendNodeIdx].DestinationGuid == sender.ID)
            {
                _iRandomIdx = PickRandomChild();
            }
        }

        /// <summary>
        /// Picks a child with odds following RandomWeigth; the playing child takes part only if it
        /// CanRepeat. With no other choice the playing child stays.
        /// </summary>
        protected int PickRandomChild()
        {
            float total = 0;
            for (int i = 0; i < _RandomDataList.Count; i++)
            {
                if (i != _BlendNodeIdx || _RandomDataList[i].CanRepeat)
                {
                    total += _RandomDataList[i].RandomWeigth;
                }
            }

            float pick = (float)_random.NextDouble() * total;
            for (int i = 0; i < _RandomDataList.Count; i++)
            {
                if (i != _BlendNodeIdx || _RandomDataList[i].CanRepeat)
                {
                    pick -= _RandomDataList[i].RandomWeigth;
                    if (pick < 0)
                    {
                        return i;
                    }
                }
            }
            return Math.Max(_BlendNodeIdx, 0);
        }

        protected override void WriteItemXml(XmlWriter writer, int index)
        {
            base.WriteItemXml(writer, index);
            writer.WriteAttributeString("RandomWeigth", XmlConvert.ToString(_RandomDataList[index].RandomWeigth));
            writer.WriteAttributeString("CanRepeat", XmlConvert.ToString(_RandomDataList[index].CanRepeat));
        }

        protected override void ReadItemXml(XElement element, int index)
        {
            base.ReadItemXml(element, index);
            Random_Data data = new Random_Data();
            data.RandomWeigth = (float?)element.Attribute("RandomWeigth") ?? 1.0f;
            data.CanRepeat = (bool?)element.Attribute("CanRepeat") ?? false;
            _RandomDataList.Add(data);
        }

    }
}
