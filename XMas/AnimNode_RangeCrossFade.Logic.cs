using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace XMas
{
    public partial class AnimNode_RangeCrossFade : AnimNode_CrossFade
    {
        /// <summary>
        /// Called from the constructor. The two inputs of the cross fade start at the values 0 and 1.
        /// </summary>
        /// <param name="ID"></param>
        protected override void Initialize(Guid ID)
        {
            base.Initialize(ID);

            _strName = "Range Cross Fade";
            _RangeValueList = new List<float>(new float[] { 0.0f, 1.0f });
        }

        /// <summary>
        /// Keeps one child per range value: missing inputs are added, extra ones removed.
        /// </summary>
        protected void UpdateRangeList()
        {
            while (_animNodeItemList.Count < _RangeValueList.Count)
            {
                AddChild("Element " + _animNodeItemList.Count, 0);
            }
            if (_animNodeItemList.Count > _RangeValueList.Count)
            {
                _animNodeItemList.RemoveRange(_RangeValueList.Count, _animNodeItemList.Count - _RangeValueList.Count);
            }
        }

        /// <summary>
        /// The reflexion property value, or in the editor the slider spread over the first to the
        /// last range value.
        /// </summary>
        /// <returns></returns>
        protected override float GetValue()
        {
            float value;
            if (!_bIsInEditor && GetReflexionValue(out value))
            {
                return value;
            }
            float first = _RangeValueList[0];
            return first + _fEditorValue * (_RangeValueList[_RangeValueList.Count - 1] - first);
        }

        /// <summary>
        /// The current value falls between two neighbour range values (kept in ascending order);
        /// those two children share the weight linearly. Past either end the end child takes it all.
        /// </summary>
        protected override void SetChildrenWeights()
        {
            int last = _RangeValueList.Count - 1;
            int index = 0;
            while (index < last && _fCurrentValue > _RangeValueList[index + 1])
            {
                index++;
            }

            foreach (AnimationNodeItem item in _animNodeItemList)
            {
                item._fLocalWeigth = 0;
            }
            if (index == last || _fCurrentValue <= _RangeValueList[index])
            {
                _animNodeItemList[index]._fLocalWeigth = 1.0f;
            }
            else
            {
                float t = (_fCurrentValue - _RangeValueList[index]) / (_RangeValueList[index + 1] - _RangeValueList[index]);
                _animNodeItemList[index]._fLocalWeigth = 1.0f - t;
                _animNodeItemList[index + 1]._fLocalWeigth = t;
            }
        }

        protected override void WriteItemXml(XmlWriter writer, int index)
        {
            writer.WriteAttributeString("RangeValue", XmlConvert.ToString(_RangeValueList[index]));
        }

        protected override void ReadItemXml(XElement element, int index)
        {
            float value = (float)element.Attribute("RangeValue");
            if (index < _RangeValueList.Count)
            {
                _RangeValueList[index] = value;
            }
            else
            {
                _RangeValueList.Add(value);
            }
        }
    }
}
