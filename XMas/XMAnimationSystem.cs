using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using System.Xml.Serialization;

namespace XMas
{
    /// <summary>
    /// This is the core class, which is able to read, store the animation graph
    /// </summary>
    [Serializable]
    public partial class XMAnimationSystem : IXmlSerializable
    {
        protected List<AnimationNode> _animNodeList;
        protected List<AnimationNode> _sortedNodeList; // List sorted by AnimationNode::IncomeWeigth
        protected object _reflexionObject; // Caller object where every node will reflect upon
        /// <summary>
        /// Number of engine units that make up one model unit in the imported data.
        /// </summary>
        int _iScaleFactor; //xps2mas generates this value to know how many 1.0 is in our engine.
        string _sModelPath; // Path to model being used.

        #region Getters and Setters
        public List<AnimationNode> AnimNodeList 
        { 
            get { return _animNodeList; }
        }

        public object ReflexionObject
        {
            get { return _reflexionObject; }
            set { _reflexionObject = value; }
        }
        
        public int ScaleFactor
        {
            get { return _iScaleFactor;}
            set { _iScaleFactor = value;}
        }

        public string ModelPath
        {
            get { return _sModelPath; }
            set { _sModelPath = value; }
        }
        #endregion

        public void OnDeserialization(Object sender)
        {
            // The order matters: item links are restored first, then the cached start node and
            // animation nodes, then the weight-sorted list, and skinning data is applied last to
            // the rebuilt nodes.
            RecreateAnimItemsLinks();
            CachedStartNode();
            CachedAnimationNodeList();
            CreateSortedAnimList();
            UpdateSkiningDataInAnimationNodes();
        }

    }
}
