using System;
using System.Xml;
using System.Xml.Linq;

namespace XMas
{
    public partial class AnimNode_CrossFade : AnimationNode
    {
        /// <summary>
        /// Moves the current value towards the input value at UpSpeed or DownSpeed per second, then
        /// shares the weight out between the children. A speed of 0 sets no rate limit, so the
        /// value jumps straight to the input.
        /// </summary>
        /// <param name="DeltaSeconds"></param>
        public override void UpdateWeights(double DeltaSeconds)
        {
            float target = GetValue();
            float speed = (target > _fCurrentValue) ? _UpSpeed : _DownSpeed;
            float step = speed * (float)DeltaSeconds;

            if (speed <= 0 || Math.Abs(target - _fCurrentValue) <= step)
            {
                _fCurrentValue = target;
            }
            else
            {
                _fCurrentValue += Math.Sign(target - _fCurrentValue) * step;
            }

            SetChildrenWeights();
        }

        /// <summary>
        /// The current value is the weight of Element 1, the rest goes to Element 0.
        /// </summary>
        protected virtual void SetChildrenWeights()
        {
            float value = Math.Clamp(_fCurrentValue, 0.0f, 1.0f);
            _animNodeItemList[0]._fLocalWeigth = 1.0f - value;
            _animNodeItemList[1]._fLocalWeigth = value;
        }

        protected override void WriteXmlAttributes(XmlWriter writer)
        {
            base.WriteXmlAttributes(writer);
            writer.WriteAttributeString("UpSpeed", XmlConvert.ToString(_UpSpeed));
            writer.WriteAttributeString("DownSpeed", XmlConvert.ToString(_DownSpeed));
        }

        protected override void ReadXmlAttributes(XElement element)
        {
            base.ReadXmlAttributes(element);
            _UpSpeed = (float?)element.Attribute("UpSpeed") ?? 0;
            _DownSpeed = (float?)element.Attribute("DownSpeed") ?? 0;
        }
    }
}
