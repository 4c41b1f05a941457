using System;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Xna.Framework;

namespace XMas
{
    public partial class AnimNode_Animation : AnimationNode
    {
        protected CSkeletonData _skeletonData;               // Skinning data the clips are taken from
        protected CSkeletonData.CAnimationData _clip;        // Clip named by AnimName, null if none
        protected double _dCurrentTime;                      // Seconds played in the clip
        protected bool _bAnimEndPending;                     // The end was reached on the last update

        /// <summary>
        /// Gets/Sets the skinning data; setting it looks the clip up again.
        /// </summary>
        internal CSkeletonData SkeletonData
        {
            get { return _skeletonData; }
            set
            {
                _skeletonData = value;
                SetNewClip();
            }
        }

        /// <summary>
        /// Called from the constructor.
        /// </summary>
        /// <param name="ID"></param>
        protected override void Initialize(Guid ID)
        {
            base.Initialize(ID);

            _strName = "Animation";
            _AnimName = "";
            _fRate = 1.0f;
            _bCanSendEndAnimEvent = true;
            // Leaves have no outputs.
            _bFixedChildren = true;
            _CategoryName = "Animation Nodes";
        }

        /// <summary>
        /// Looks up the clip named by AnimName in the skinning data and rewinds.
        /// </summary>
        protected void SetNewClip()
        {
            _clip = null;
            if (_skeletonData != null && _skeletonData.list_animations != null)
            {
                _skeletonData.list_animations.TryGetValue(_AnimName, out _clip);
            }
            Rewind();
        }

        /// <summary>
        /// Goes back to the first key frame and allows a new end event.
        /// </summary>
        protected void Rewind()
        {
            _dCurrentTime = 0;
            _iCurrentKeyframe = 0;
            _bCanSendEndAnimEvent = true;
        }

        /// <summary>
        /// Length in seconds, from the first to the last key frame.
        /// </summary>
        protected double Length
        {
            get { return (_clip.list_frames.Count - 1) / (double)_clip.frame_rate; }
        }

        /// <summary>
        /// Advances the clip by Rate times the elapsed time while the node has weight. At the end it
        /// loops or stays on the last key frame; the parents hear of the end once per loop, and the
        /// animation system is told if SendAnimEndEvent is set.
        /// </summary>
        public override void PostUpdateWeights(TimeSpan elapsedTime)
        {
            if (_fIncomeWeigth <= 0)
            {
                if (_bRewindAtZeroWeight)
                {
                    Rewind();
                }
                return;
            }
            if (_clip == null)
            {
                return;
            }

            _dCurrentTime += _fRate * elapsedTime.TotalSeconds;
            double length = Length;
            if (_dCurrentTime >= length)
            {
                if (_bCanSendEndAnimEvent)
                {
                    _bCanSendEndAnimEvent = false;
                    _bAnimEndPending = _bSendAnimEndEvent;
                    foreach (AnimationNode parent in _parentNodes)
                    {
                        parent.OnChildAnimEnd(this);
                    }
                }

                if (_bLoop)
                {
                    _dCurrentTime = (length > 0) ? _dCurrentTime % length : 0;
                    _bCanSendEndAnimEvent = true;
                }
                else
                {
                    _dCurrentTime = length;
                }
            }
            _iCurrentKeyframe = (int)(_dCurrentTime * _clip.frame_rate);
        }

        /// <summary>
        /// Returns true once for each end reached with SendAnimEndEvent set.
        /// </summary>
        internal bool TakeAnimEnd()
        {
            bool ended = _bAnimEndPending;
            _bAnimEndPending = false;
            return ended;
        }

        /// <summary>
        /// Adds the pose at the current time, scaled by the income weight, to the per bone sums.
        /// The two key frames around the current time share the weight linearly.
        /// </summary>
        internal void AddPose(Quaternion[] rotations, Vector3[] translations)
        {
            int lastFrame = _clip.list_frames.Count - 1;
            double frame = _dCurrentTime * _clip.frame_rate;
            int index = Math.Min((int)frame, lastFrame);
            float t = (float)Math.Min(frame - index, 1.0);

            AddFrame(_clip.list_frames[index], _fIncomeWeigth * (1.0f - t), rotations, translations);
            if (t > 0 && index < lastFrame)
            {
                AddFrame(_clip.list_frames[index + 1], _fIncomeWeigth * t, rotations, translations);
            }
        }

        private static void AddFrame(CSkeletonData.CFramesData frame, float weight, Quaternion[] rotations, Vector3[] translations)
        {
            for (int bone = 0; bone < rotations.Length; bone++)
            {
                Quaternion q = frame.list_rotations[bone];
                Quaternion sum = rotations[bone];
                // q and -q are the same rotation: add the one on the side of the sum.
                float w = (sum.X * q.X + sum.Y * q.Y + sum.Z * q.Z + sum.W * q.W < 0) ? -weight : weight;
                rotations[bone] = new Quaternion(sum.X + q.X * w, sum.Y + q.Y * w, sum.Z + q.Z * w, sum.W + q.W * w);
                translations[bone] += frame.list_translations[bone] * weight;
            }
        }

        /// <summary>
        /// Whether the node has a clip to sample.
        /// </summary>
        internal bool HasClip
        {
            get { return _clip != null && _clip.list_frames.Count > 0; }
        }

        protected override void WriteXmlAttributes(XmlWriter writer)
        {
            base.WriteXmlAttributes(writer);
            writer.WriteAttributeString("AnimName", _AnimName);
            writer.WriteAttributeString("Loop", XmlConvert.ToString(_bLoop));
            writer.WriteAttributeString("Rate", XmlConvert.ToString(_fRate));
            writer.WriteAttributeString("RewindAtZeroWeight", XmlConvert.ToString(_bRewindAtZeroWeight));
            writer.WriteAttributeString("SendAnimEndEvent", XmlConvert.ToString(_bSendAnimEndEvent));
        }

        protected override void ReadXmlAttributes(XElement element)
        {
            base.ReadXmlAttributes(element);
            // Set through the field: the AnimName setter would put the animation name over the node name.
            _AnimName = (string)element.Attribute("AnimName") ?? "";
            _bLoop = (bool?)element.Attribute("Loop") ?? false;
            _fRate = (float?)element.Attribute("Rate") ?? 1.0f;
            _bRewindAtZeroWeight = (bool?)element.Attribute("RewindAtZeroWeight") ?? false;
            _bSendAnimEndEvent = (bool?)element.Attribute("SendAnimEndEvent") ?? false;
        }
    }
}
