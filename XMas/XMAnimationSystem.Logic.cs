using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;

namespace XMas
{
    /// <summary>
    /// Loading, weight update and skinning of the animation graph.
    /// </summary>
    public partial class XMAnimationSystem : IXmlSerializable
    {
        protected CSkeletonData _skeletonData;              // Skinning data of the model being animated
        protected Dictionary<Guid, AnimationNode> _nodeTable; // Nodes by Id, to follow the item links
        protected AnimNode_Start _startNode;
        protected List<AnimNode_Animation> _animationNodeList;
        protected Quaternion[] _boneRotations;              // Per bone sums while blending
        protected Vector3[] _boneTranslations;
        protected Matrix[] _worldTransforms;
        protected Matrix[] _skinTransforms;

        /// <summary>
        /// Animation end event delegate.
        /// </summary>
        /// <param name="nodeName">Name of the animation node</param>
        /// <param name="animName">Name of the animation that ended</param>
        /// <param name="loop">Whether the animation loops</param>
        public delegate void AnimEndDelegate(string nodeName, string animName, bool loop);

        /// <summary>
        /// Raised when an animation node with SendAnimEndEvent set reaches the end of its clip.
        /// </summary>
        public event AnimEndDelegate OnAnimEndEvent;

        /// <summary>
        /// Reads the graph file and joins it to the skinning data and the reflexion object.
        /// A relative path is taken from the program's folder.
        /// </summary>
        public static XMAnimationSystem LoadFromFile(string graph, CSkeletonData skeletonData, object reflexionObject)
        {
            XMAnimationSystem system;
            string path = Path.Combine(AppContext.BaseDirectory, graph.Replace('\\', '/'));
            using (FileStream stream = File.OpenRead(path))
            {
                system = (XMAnimationSystem)new XmlSerializer(typeof(XMAnimationSystem)).Deserialize(stream);
            }
            system._skeletonData = skeletonData;
            system._reflexionObject = reflexionObject;
            system.OnDeserialization(null);
            return system;
        }

        #region Update
        /// <summary>
        /// Calculates the weights of the whole tree from the start node, then lets every node
        /// advance (the animation nodes play their clips) and sends the end events.
        /// </summary>
        public void Update(TimeSpan elapsedTime)
        {
            double deltaSeconds = elapsedTime.TotalSeconds;
            foreach (AnimationNode node in _animNodeList)
            {
                node.ReflexionObject = _reflexionObject;
                node.IncomeWeigth = 0;
                foreach (AnimationNodeItem item in node.ItemList)
                {
                    item._fAcumWeigth = 0;
                }
                node.UpdateWeights(deltaSeconds);
            }
            SendWeight(_startNode, 1.0f);

            foreach (AnimationNode node in _animNodeList)
            {
                node.PostUpdateWeights(elapsedTime);
            }
            foreach (AnimNode_Animation node in _animationNodeList)
            {
                if (node.TakeAnimEnd() && OnAnimEndEvent != null)
                {
                    OnAnimEndEvent(node.Name, node.AnimName, node.Loop);
                }
            }

            // Heaviest first, so skinning stops at the first node without weight.
            _sortedNodeList.Sort((a, b) => b.IncomeWeigth.CompareTo(a.IncomeWeigth));
        }

        /// <summary>
        /// Adds the weight to the node and sends it on, scaled by each item local weight.
        /// </summary>
        protected void SendWeight(AnimationNode node, float weight)
        {
            node.IncomeWeigth += weight;
            foreach (AnimationNodeItem item in node.ItemList)
            {
                float childWeight = weight * item._fLocalWeigth;
                AnimationNode child;
                if (childWeight > 0 && _nodeTable.TryGetValue(item.DestinationGuid, out child))
                {
                    item._fAcumWeigth += childWeight;
                    SendWeight(child, childWeight);
                }
            }
        }

        /// <summary>
        /// Returns the bone matrices for the skinning effect: per bone, the blend of the weighted
        /// clips (rotations and translations averaged by weight), composed with the parent chain
        /// and the inverse bind pose when the data has one. With no clip playing every bone keeps
        /// its bind pose (identity).
        /// </summary>
        public Matrix[] GetSkinTransforms()
        {
            List<CSkeletonData.CSkeletonNode> bones = _skeletonData.list_nodes;
            int count = bones.Count;
            if (_skinTransforms == null || _skinTransforms.Length != count)
            {
                _boneRotations = new Quaternion[count];
                _boneTranslations = new Vector3[count];
                _worldTransforms = new Matrix[count];
                _skinTransforms = new Matrix[count];
            }
            Array.Clear(_boneRotations, 0, count);
            Array.Clear(_boneTranslations, 0, count);

            float totalWeight = 0;
            foreach (AnimNode_Animation node in _sortedNodeList)
            {
                if (node.IncomeWeigth <= 0)
                {
                    break;
                }
                if (node.HasClip)
                {
                    node.AddPose(_boneRotations, _boneTranslations);
                    totalWeight += node.IncomeWeigth;
                }
            }

            List<Matrix> inverseBindPose = _skeletonData.list_inverse_bind_pose;
            bool hasBindPose = inverseBindPose != null && inverseBindPose.Count == count;
            for (int bone = 0; bone < count; bone++)
            {
                if (totalWeight <= 0)
                {
                    _skinTransforms[bone] = Matrix.Identity;
                    continue;
                }

                Quaternion q = _boneRotations[bone];
                float length = (float)Math.Sqrt(q.X * q.X + q.Y * q.Y + q.Z * q.Z + q.W * q.W);
                q = new Quaternion(q.X / length, q.Y / length, q.Z / length, q.W / length);
                Matrix local;
                Matrix.CreateFromQuaternion(ref q, out local);
                local.Translation = _boneTranslations[bone] / totalWeight;

                int parent = bones[bone].parent;
                _worldTransforms[bone] = (parent >= 0) ? local * _worldTransforms[parent] : local;
                _skinTransforms[bone] = hasBindPose ? inverseBindPose[bone] * _worldTransforms[bone] : _worldTransforms[bone];
            }
            return _skinTransforms;
        }
        #endregion

        #region Deserialization helpers
        /// <summary>
        /// Rebuilds the node table and the parent list of every node from the item links.
        /// </summary>
        private void RecreateAnimItemsLinks()
        {
            _nodeTable = new Dictionary<Guid, AnimationNode>();
            foreach (AnimationNode node in _animNodeList)
            {
                _nodeTable.Add(node.ID, node);
                node.ParentNodes.Clear();
            }
            foreach (AnimationNode node in _animNodeList)
            {
                foreach (AnimationNodeItem item in node.ItemList)
                {
                    AnimationNode child;
                    if (_nodeTable.TryGetValue(item.DestinationGuid, out child))
                    {
                        child.ParentNodes.Add(node);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the start node, the root of every weight pass.
        /// </summary>
        private void CachedStartNode()
        {
            _startNode = (AnimNode_Start)_animNodeList.Find(node => node is AnimNode_Start);
            if (_startNode == null)
            {
                throw new InvalidDataException("The animation graph has no start node.");
            }
        }

        private void CachedAnimationNodeList()
        {
            _animationNodeList = new List<AnimNode_Animation>();
            foreach (AnimationNode node in _animNodeList)
            {
                if (node is AnimNode_Animation)
                {
                    _animationNodeList.Add((AnimNode_Animation)node);
                }
            }
        }

        /// <summary>
        /// The animation nodes, kept sorted by IncomeWeigth after each update.
        /// </summary>
        private void CreateSortedAnimList()
        {
            _sortedNodeList = new List<AnimationNode>(_animationNodeList);
        }

        /// <summary>
        /// Gives the skinning data to the animation nodes, which look their clips up in it.
        /// </summary>
        private void UpdateSkiningDataInAnimationNodes()
        {
            foreach (AnimNode_Animation node in _animationNodeList)
            {
                node.SkeletonData = _skeletonData;
            }
        }
        #endregion

        #region IXmlSerializable
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the graph: the scale factor and model path, then one Node element per node with
        /// its type name, parameters and child links.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            XElement root = (XElement)XNode.ReadFrom(reader);
            _iScaleFactor = (int?)root.Attribute("ScaleFactor") ?? 1;
            _sModelPath = (string)root.Attribute("ModelPath") ?? "";
            _animNodeList = new List<AnimationNode>();
            foreach (XElement element in root.Elements("Node"))
            {
                Type type = typeof(AnimationNode).Assembly.GetType("XMas." + (string)element.Attribute("Type"), true);
                AnimationNode node = (AnimationNode)Activator.CreateInstance(type);
                node.ReadXml(element);
                _animNodeList.Add(node);
            }
        }

        /// <summary>
        /// Writes what ReadXml reads.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("ScaleFactor", XmlConvert.ToString(_iScaleFactor));
            writer.WriteAttributeString("ModelPath", _sModelPath ?? "");
            foreach (AnimationNode node in _animNodeList)
            {
                writer.WriteStartElement("Node");
                writer.WriteAttributeString("Type", node.GetType().Name);
                node.WriteXml(writer);
                writer.WriteEndElement();
            }
        }
        #endregion
    }
}
