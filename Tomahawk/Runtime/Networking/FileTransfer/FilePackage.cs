using System;
using System.Linq;
using Microsoft.Xna;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using System.Xml.Serialization;
using System.Xml.Schema;
using Tomahawk.Serialization.Reflection;

namespace Tomahawk.Runtime.Networking.FileTransfer
{
    /// <summary>
    /// Contains multiple files for a file transfer operation.
    /// </summary>
    public class FilePackage
    {
        /// <summary>
        /// Contains a list of files.
        /// </summary>
        [XmlElement("FileList")]
        public SerializableList<PackagedFile> FileList;

        /// <summary>
        /// Creates an instance of a file package.
        /// </summary>
        public FilePackage()
        {
            // Created here so a package built in code, or one about to be read from XML, never has
            // a null FileList.
            FileList = new SerializableList<PackagedFile>();
        }

        /// <summary>
        /// Packaged file contains an object and a type
        /// which specifies the type of the object.
        /// </summary>
        public class PackagedFile : IXmlSerializable
        {
            /// <summary>
            /// Object which represents a file.
            /// </summary>
            [XmlElement("FileData")]
            public object FileData;
            /// <summary>
            /// Name of the type of object.
            /// </summary>
            [XmlElement("FileType")]
            public string FileType;

            /// <summary>
            /// Gets the XML schame this file uses.
            /// </summary>
            /// <returns>Returns the XML schema.</returns>
            public XmlSchema GetSchema()
            {
                // Returning null is the usual answer for IXmlSerializable. The layout is defined
                // only by ReadXml and WriteXml.
                return null;
            }

            /// <summary>
            /// Read from an XML object.
            /// </summary>
            /// <param name="reader">XML reader.</param>
            public void ReadXml(System.Xml.XmlReader reader)
            {
                /*
                 * <FileContainer>
                 *      <FileType></FileType>
                 *      <FileData type="typename">
                 *          <TypName>
                 *          ...
                 * 
                 */
                reader.ReadStartElement();
                // Skips whitespace or any other non-element node so that ReadElementString lands
                // on FileType.
                if (reader.NodeType != System.Xml.XmlNodeType.Element)
                    reader.Read();
                FileType = reader.ReadElementString("FileType");
                if (reader.NodeType != System.Xml.XmlNodeType.Element)
                    reader.Read();
                // The type attribute has to be read while the reader is still on FileData, before
                // ReadStartElement moves past it. It holds the full type name written by WriteXml.
                string type = reader.GetAttribute("type");
                Type t = AssemblyIndexer.Instance.GetTypeFromAssemblies(type);
                XmlSerializer serial = new XmlSerializer(t);
                reader.ReadStartElement();
                reader.MoveToContent();
                FileData = serial.Deserialize(reader);
                // The first call closes FileData. The second closes the wrapper element opened at
                // the start.
                reader.ReadEndElement();
                reader.ReadEndElement();
            }

            /// <summary>
            /// Serializes object contents into XML.
            /// </summary>
            /// <param name="writer">XML writer.</param>
            public void WriteXml(System.Xml.XmlWriter writer)
            {
                // Only the inner elements are written here; the calling XmlSerializer writes the
                // wrapper that ReadXml consumes. FileData must not be null.
                writer.WriteElementString("FileType", FileType);
                writer.WriteStartElement("FileData");
                writer.WriteAttributeString("type", FileData.GetType().FullName);
                Type t = FileData.GetType();
                XmlSerializer serial = new XmlSerializer(t);
                serial.Serialize(writer, FileData);
                writer.WriteEndElement();
            }
        }
    }
}
