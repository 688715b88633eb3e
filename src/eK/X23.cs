using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace eK
{
    /// <summary>
    /// A small XML document: its element is added through JwHA2CRnV4().wFr, xTh writes it to a
    /// StreamWriter (flushed, left open) and gTT saves it to a file.
    /// </summary>
    internal sealed class X23
    {
        private XDocument _document = new XDocument();

        /// <summary>
        /// The document is its own node list.
        /// </summary>
        internal X23 JwHA2CRnV4() { return this; }

        internal void wFr(I2v element) { _document.Add(element.Element); }

        internal void xTh(StreamWriter writer)
        {
            _document.Save(writer);
            writer.Flush();
        }

        internal void gTT(string fileName) { _document.Save(fileName); }
    }

    /// <summary>
    /// An element of an X23 document. Names are encoded so that names made of digits stay valid XML.
    /// </summary>
    internal sealed class I2v
    {
        internal XElement Element;

        internal I2v(string name)
        {
            Element = new XElement(XmlConvert.EncodeLocalName(name));
        }

        /// <summary>
        /// Adds a child element holding the value as its text; an empty namespace is none.
        /// </summary>
        internal void eF3(string name, string value, string namespaceName)
        {
            Element.Add(new XElement(XName.Get(XmlConvert.EncodeLocalName(name), namespaceName), value));
        }
    }
}
