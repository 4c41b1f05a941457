using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace XMas
{
    /// <summary>
    /// Node set up, reflexion values and the xml form shared by every node type.
    /// </summary>
    public abstract partial class AnimationNode
    {
        /// <summary>
        /// Creates the node with a new random Id.
        /// </summary>
        protected AnimationNode()
            : this(Guid.NewGuid())
        {
        }

        /// <summary>
        /// Called from the constructor. Sets the id and creates the empty lists; derived classes
        /// add their children and defaults after calling the base.
        /// </summary>
        /// <param name="ID"></param>
        protected virtual void Initialize(Guid ID)
        {
            _ID = ID;
            _strName = "";
            _ReflexionProperty = "";
            _CategoryName = "";
            _animNodeItemList = new List<AnimationNodeItem>();
            _parentNodes = new List<AnimationNode>();
        }

        /// <summary>
        /// Returns the node input value: the reflexion object's property named by ReflexionProperty
        /// when there is one, the stored editor value otherwise.
        /// </summary>
        /// <returns></returns>
        protected virtual float GetValue()
        {
            float value;
            return GetReflexionValue(out value) ? value : _fEditorValue;
        }

        /// <summary>
        /// Reads the property named by ReflexionProperty from the reflexion object.
        /// </summary>
        /// <param name="value">property value as a float</param>
        /// <returns>false when there is no object, no property name or no such property</returns>
        protected bool GetReflexionValue(out float value)
        {
            value = 0;
            if (_reflexionObject == null || string.IsNullOrEmpty(_ReflexionProperty))
            {
                return false;
            }

            PropertyInfo property = _reflexionObject.GetType().GetProperty(_ReflexionProperty);
            if (property == null)
            {
                return false;
            }
            value = Convert.ToSingle(property.GetValue(_reflexionObject, null), CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>
        /// Called once per update after the weights of the whole tree have been calculated.
        /// </summary>
        /// <param name="elapsedTime">time since the last update</param>
        public virtual void PostUpdateWeights(TimeSpan elapsedTime)
        {
        }

        /// <summary>
        /// Adds a new output to the node.
        /// </summary>
        /// <param name="text">text shown on the editor</param>
        /// <param name="weight">starting weight sent to the child</param>
        protected void AddChild(string text, float weight)
        {
            AnimationNodeItem item = new AnimationNodeItem();
            item.Text = text;
            item._fLocalWeigth = weight;
            _animNodeItemList.Add(item);
        }

        #region Xml
        /// <summary>
        /// Writes the node as the attributes of the current element and one Item element per child.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            WriteXmlAttributes(writer);
            for (int i = 0; i < _animNodeItemList.Count; i++)
            {
                writer.WriteStartElement("Item");
                writer.WriteAttributeString("Text", _animNodeItemList[i].Text);
                writer.WriteAttributeString("Destination", _animNodeItemList[i].DestinationGuid.ToString());
                WriteItemXml(writer, i);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads back what WriteXml wrote. Children that the node type creates itself are kept and
        /// linked; the others are added.
        /// </summary>
        public void ReadXml(XElement element)
        {
            ReadXmlAttributes(element);
            int i = 0;
            foreach (XElement itemElement in element.Elements("Item"))
            {
                if (i >= _animNodeItemList.Count)
                {
                    AddChild("", 0);
                }
                _animNodeItemList[i].Text = (string)itemElement.Attribute("Text");
                _animNodeItemList[i].DestinationGuid = new Guid((string)itemElement.Attribute("Destination"));
                ReadItemXml(itemElement, i);
                i++;
            }
        }

        /// <summary>
        /// Writes the node parameters; derived classes add their own.
        /// </summary>
        protected virtual void WriteXmlAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString("ID", _ID.ToString());
            writer.WriteAttributeString("Name", _strName);
            writer.WriteAttributeString("ReflexionProperty", _ReflexionProperty);
            writer.WriteAttributeString("EditorValue", XmlConvert.ToString(_fEditorValue));
            writer.WriteAttributeString("EditorX", XmlConvert.ToString(_iEditorX));
            writer.WriteAttributeString("EditorY", XmlConvert.ToString(_iEditorY));
        }

        /// <summary>
        /// Reads the node parameters; a missing attribute keeps the node default.
        /// </summary>
        protected virtual void ReadXmlAttributes(XElement element)
        {
            _ID = new Guid((string)element.Attribute("ID"));
            _strName = (string)element.Attribute("Name") ?? _strName;
            _ReflexionProperty = (string)element.Attribute("ReflexionProperty") ?? "";
            _fEditorValue = (float?)element.Attribute("EditorValue") ?? _fEditorValue;
            _iEditorX = (int?)element.Attribute("EditorX") ?? 0;
            _iEditorY = (int?)element.Attribute("EditorY") ?? 0;
        }

        /// <summary>
        /// Writes the parameters a node keeps per child.
        /// </summary>
        protected virtual void WriteItemXml(XmlWriter writer, int index)
        {
        }

        /// <summary>
        /// Reads the parameters a node keeps per child.
        /// </summary>
        protected virtual void ReadItemXml(XElement element, int index)
        {
        }
        #endregion
    }
}
