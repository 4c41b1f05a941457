using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace XMas
{
    public partial class AnimNode_BlendList : AnimationNode
    {
        /// <summary>
        /// Called from the constructor. The children are added by the editor.
        /// </summary>
        /// <param name="ID"></param>
        protected override void Initialize(Guid ID)
        {
            base.Initialize(ID);

            _strName = "Blend List";
            _BlendInTimesList = new List<float>();
            _BlendNodeIdx = -1;
            _CategoryName = "Control Nodes";
        }

        /// <summary>
        /// Returns the index of the child to play: the reflexion property value, or the slider
        /// value in the editor.
        /// </summary>
        /// <returns></returns>
        protected override float GetValue()
        {
            float value;
            return GetReflexionValue(out value) ? value : _fEditorValue * 100.0f;
        }

        /// <summary>
        /// The slider gives the index of the child to play.
        /// </summary>
        /// <param name="iNewValue"></param>
        public override void HandleSliderMove(int iNewValue)
        {
            _fEditorValue = (float)iNewValue / 100.0f;
        }

        /// <summary>
        /// Switches to the child named by the value, then moves every child weight linearly
        /// towards 1 for the active child and 0 for the others, over the blend time left.
        /// </summary>
        /// <param name="DeltaSeconds"></param>
        public override void UpdateWeights(double DeltaSeconds)
        {
            if (_animNodeItemList.Count == 0)
            {
                return;
            }

            _fCurrentValue = GetValue();
            int index = Math.Clamp((int)Math.Round(_fCurrentValue), 0, _animNodeItemList.Count - 1);
            if (index != _BlendNodeIdx)
            {
                SetActiveChild(index);
            }

            double remaining = _BlendTotalTime - _BlendCurrentTime;
            _BlendCurrentTime += DeltaSeconds;
            float amount = (remaining > DeltaSeconds) ? (float)(DeltaSeconds / remaining) : 1.0f;
            for (int i = 0; i < _animNodeItemList.Count; i++)
            {
                float target = (i == _BlendNodeIdx) ? 1.0f : 0.0f;
                _animNodeItemList[i]._fLocalWeigth += (target - _animNodeItemList[i]._fLocalWeigth) * amount;
            }
        }

        /// <summary>
        /// Starts blending in a child over its blend in time. The first child chosen plays at once,
        /// as there is nothing to blend from.
        /// </summary>
        protected void SetActiveChild(int index)
        {
            _BlendTotalTime = (_BlendNodeIdx >= 0 && index < _BlendInTimesList.Count) ? _BlendInTimesList[index] : 0;
            _BlendCurrentTime = 0;
            _BlendNodeIdx = index;
        }

        protected override void WriteItemXml(XmlWriter writer, int index)
        {
            writer.WriteAttributeString("BlendInTime", XmlConvert.ToString(_BlendInTimesList[index]));
        }

        protected override void ReadItemXml(XElement element, int index)
        {
            _BlendInTimesList.Add((float?)element.Attribute("BlendInTime") ?? 0);
        }
    }
}
