using System;
using System.Xml;

namespace XML
{
    /// <summary>
    /// Reads an XML document.
    /// </summary>
    public class XmlReader : IDisposable
    {
        /// <summary>
        /// Null until Open succeeds and again after Close; every member except Close, Dispose and
        /// DllVersion dereferences it, so calling them before Open throws a NullReferenceException.
        /// </summary>
        private System.Xml.XmlReader rdr = null;

        /// <summary>
        /// Shared with XmlWriter, whose DllVersion property reads this same field.
        /// </summary>
        internal static double version = 2.2;

        /// <summary>
        /// Creates a new XmlReader.
        /// </summary>
        public XmlReader()
        {
        }

        /// <summary>
        /// Closes the opened xml file.
        /// </summary>
        public void Close()
        {
            // The null check lets Close be called more than once, or before any Open, without
            // throwing.
            if (rdr != null)
            {
                rdr.Close();
                // Clearing the field is what lets a later Open or Close tell that nothing is open.
                rdr = null;
            }
        }

        /// <summary>
        /// Gets the value of the specified attribute.
        /// </summary>
        /// <param name="item">The name of the attribute to read.</param>
        /// <returns>The value of the attribute (in the current node).</returns>
        public string Item(string item)
        {
            // The indexer looks the attribute up on the current node only; the reader position
            // does not move.
            string value = rdr[item];
            // A missing attribute comes back as an empty string, so a caller cannot tell an absent
            // attribute from one written with an empty value.
            if (value == null) return "";
            return value;
        }

        /// <summary>
        /// Goes to the specified attribute in the current node.
        /// </summary>
        /// <param name="name">The name of the attribute.</param>
        /// <returns>True if it is able to go to the specifed attribute.</returns>
        public bool MoveToAttribute(string name)
        {
            return rdr.MoveToAttribute(name);
        }

        /// <summary>
        /// Moves to the attribute at the specified index in the current node.
        /// </summary>
        /// <param name="index">The index of the attribute.</param>
        public void MoveToAttributeAt(int index)
        {
            // Unlike MoveToAttribute, the result is not returned; an index outside 0 to
            // AttributeCount-1 throws instead of returning false.
            rdr.MoveToAttribute(index);
        }

        /// <summary>
        /// Checks if current node is a content node.
        /// </summary>
        public void MoveToContent()
        {
            // Skips whitespace, comments and processing instructions up to the next content node,
            // so the reader may move even though nothing is returned.
            rdr.MoveToContent();
        }

        /// <summary>
        /// Moves to the node that contain the current attribute.
        /// </summary>
        public bool MoveToElement()
        {
            return rdr.MoveToElement();
        }

        /// <summary>
        /// Moves to the first attribute.
        /// </summary>
        /// <returns>True if there are attributes. False if no attributes are present, in which
        /// case the current node is not moved.</returns>
        public bool MoveToFirstAttribute()
        {
            return rdr.MoveToFirstAttribute();
        }

        /// <summary>
        /// Moves to the next attribute in the current node.
        /// </summary>
        /// <returns>True if the next attribute exists. False, if the current node has no more 
        /// attributes (current node is not moved in this case).</returns>
        public bool MoveToNextAttribute()
        {
            return rdr.MoveToNextAttribute();
        }

        /// <summary>
        /// Opens the specified XML file.
        /// </summary>
        /// <param name="filename">XML file to open.</param>
        public void Open(string filename)
        {
            // Closing first means reopening the same instance never leaves the previous file
            // handle open.
            Close();
            // If Create throws, rdr stays null because Close already cleared it.
            rdr = System.Xml.XmlReader.Create(filename);
        }

        /// <summary>
        /// Reads the next node from the stream.
        /// </summary>
        /// <returns>True if a node was successfully read.</returns>
        public bool Read()
        {
            return rdr.Read();
        }

        /// <summary>
        /// Concatenates the text content of node's children.
        /// </summary>
        /// <returns>The content of each of the children. If the current node has no children, an empty
        /// string is returned.</returns>
        public string ReadString()
        {
            return rdr.ReadString();
        }

        /// <summary>
        /// Reads until the descendant node with the corresponding name is found.
        /// </summary>
        /// <param name="name">The name of the node to be found.</param>
        /// <returns>True if the node was found.</returns>
        public bool ReadToDescendant(string name)
        {
            return rdr.ReadToDescendant(name);
        }

        /// <summary>
        /// Reads until the node with the corresponding name is found.
        /// </summary>
        /// <param name="name">The name of the node to be found.</param>
        /// <returns>True if the node was found.</returns>
        public bool ReadToFollowing(string name)
        {
            return rdr.ReadToFollowing(name);
        }

        /// <summary>
        /// Reads until the next sibling node with the corresponding name is found.
        /// </summary>
        /// <param name="name">The name of the node to be found.</param>
        /// <returns>True if the node was found.</returns>
        public bool ReadToNextSibling(string name)
        {
            return rdr.ReadToNextSibling(name);
        }

        /// <summary>
        /// Skips the children of the current node.
        /// </summary>
        public void Skip()
        {
            rdr.Skip();
        }

        /// <summary>
        /// Gets the number of attributes on the current node.
        /// </summary>
        public int AttributeCount
        {
            get
            {
                return rdr.AttributeCount;
            }
        }

        /// <summary>
        /// Gets the depth of the current node in the XML document.
        /// </summary>
        public int Depth
        {
            get
            {
                return rdr.Depth;
            }
        }

        /// <summary>
        /// Gets the current version of the library.
        /// </summary>
        public double DllVersion
        {
            get
            {
                return version;
            }
        }

        /// <summary>
        /// Gets the qualified name of the current node.
        /// </summary>
        public string Name
        {
            get
            {
                return rdr.Name;
            }
        }

        /// <summary>
        /// Gets the type of the current node.
        /// </summary>
        public string NodeType
        {
            get
            {
                // Returns the enum name as text, for example "Element" or "EndElement", so callers
                // compare strings, not XmlNodeType values.
                return ((System.Xml.XmlNodeType)rdr.NodeType).ToString();
            }
        }

        /// <summary>
        /// Gets the text value of the current node.
        /// </summary>
        public string Value
        {
            get
            {
                return rdr.Value;
            }
        }

        /// <summary>
        /// Disposes of the resources (other than memory) used by the XmlReader.
        /// </summary>
        public void Dispose()
        {
            // Unlike Close, the field is left set, so a later Close calls Close on the underlying
            // reader a second time.
            if (rdr != null)
            {
                rdr.Close();
            }
        }
    }

    /// <summary>
    /// Creates a properly formatted XML file.
    /// </summary>
    public class XmlWriter
    {
        /// <summary>
        /// Null until Open succeeds and again after Close; the Write methods throw if called while
        /// it is null.
        /// </summary>
        private System.Xml.XmlWriter wtr = null;

        /// <summary>
        /// Creates a new XmlWriter.
        /// </summary>
        public XmlWriter()
        {
        }

        /// <summary>
        /// Closes the opened xml file.
        /// </summary>
        public void Close()
        {
            // Close is where the document is finished and flushed to the file; data written before
            // it may not yet be on disk.
            if (wtr != null)
            {
                wtr.Close();
                wtr = null;
            }
        }

        /// <summary>
        /// Opens or creates the xml file for writing.
        /// </summary>
        /// <param name="filename">The xml file to open or create.</param>
        public void Open(string filename)
        {
            // Closing first finishes any document already open on this instance before the new
            // file is created.
            Close();
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
            // Indent puts each element on its own indented line; the XML content is the same
            // either way.
            settings.Indent = true;
            // Create overwrites an existing file of the same name rather than appending to it.
            wtr = System.Xml.XmlWriter.Create(filename, settings);
        }

        /// <summary>
        /// Writes an attribute with the specified local name and value.
        /// </summary>
        /// <param name="name">The local name of the attribute.</param>
        /// <param name="value">The value for the attribute.</param>
        public void WriteAttributeString(string name , string value)
        {
            wtr.WriteAttributeString(name, value);
        }

        /// <summary>
        /// Writes an attribute with the specified local name, namespace URI, and value.
        /// </summary>
        /// <param name="name">The local name of the attribute.</param>
        /// <param name="namespaceuri">The namespace URI for the attribute.</param>
        /// <param name="value">The value for the attribute.</param>
        public void WriteAttributeString(string name , string namespaceuri , string value)
        {
            wtr.WriteAttributeString(name, namespaceuri, value);
        }

        /// <summary>
        /// Writes an attribute with the specified prefix, local name, namespace URI, and value.
        /// </summary>
        /// <param name="prefix">The namespace prefix of the attribute.</param>
        /// <param name="name">The local name of the attribute.</param>
        /// <param name="namespaceuri">The namespace URI for the attribute.</param>
        /// <param name="value">The value for the attribute.</param>
        public void WriteAttributeString(string prefix , string name , string namespaceuri , string value)
        {
            wtr.WriteAttributeString(prefix, name, namespaceuri, value);
        }

        /// <summary>
        /// Writes out a <![CDATA[ ... ]]> block containing the specified text.
        /// </summary>
        /// <param name="text">The text to place inside the CDATA block.</param>
        public void WriteCData(string text)
        {
            wtr.WriteCData(text);
        }

        /// <summary>
        /// Writes out a comment ... containing the specified text. 
        /// </summary>
        /// <param name="comment">The text to place inside the comment.</param>
        public void WriteComment(string comment)
        {
            wtr.WriteComment(comment);
        }

        /// <summary>
        /// Writes an element with the specified local name and value.
        /// </summary>
        /// <param name="name">The local name of the element.</param>
        /// <param name="value">The value of the element.</param>
        public void WriteElementString(string name , string value)
        {
            // Writes a complete element with its text in one call, so no WriteEndElement is needed
            // for it.
            wtr.WriteElementString(name, value);
        }

        /// <summary>
        /// Writes an element with the specified local name, namespace URI, and value.
        /// </summary>
        /// <param name="name">The local name of the element.</param>
        /// <param name="namespaceuri">The namespace URI to associate with the element.</param>
        /// <param name="value">The value of the element.</param>
        public void WriteElementString(string name , string namespaceuri , string value)
        {
            wtr.WriteElementString(name, namespaceuri, value);
        }

        /// <summary>
        /// Writes an element with the specified prefix, local name, namespace URI, and value.
        /// </summary>
        /// <param name="prefix">The namespace prefix of the element.</param>
        /// <param name="name">The local name of the element.</param>
        /// <param name="namespaceuri">The namespace URI to associate with the element.</param>
        /// <param name="value">The value of the element.</param>
        public void WriteElementString(string prefix , string name , string namespaceuri , string value)
        {
            wtr.WriteElementString(prefix, name, namespaceuri, value);
        }

        /// <summary>
        /// Closes an element started with a call to WriteStartElement.
        /// </summary>
        public void WriteEndElement()
        {
            // Each call closes the most recent unmatched WriteStartElement; calling it with none
            // open makes the underlying writer throw.
            wtr.WriteEndElement();
        }

        /// <summary>
        /// Writes a start element with the specified local name and no namespace URI.
        /// </summary>
        /// <param name="element">The local name of the element.</param>
        public void WriteStartElement(string element)
        {
            wtr.WriteStartElement(element);
        }

        /// <summary>
        /// Writes a start element with the specified local name and namespace URI.
        /// </summary>
        /// <param name="element">The local name of the element.</param>
        /// <param name="namespaceuri">The namespace URI to associate with the element.</param>
        public void WriteStartElement(string element , string namespaceuri)
        {
            wtr.WriteStartElement(element, namespaceuri);
        }

        /// <summary>
        /// Writes a start element with the specified prefix, local name, and namespace URI.
        /// </summary>
        /// <param name="prefix">The namespace prefix of the element.</param>
        /// <param name="element">The local name of the element.</param>
        /// <param name="namespaceuri">The namespace URI to associate with the element.</param>
        public void WriteStartElement(string prefix , string element , string namespaceuri)
        {
            wtr.WriteStartElement(prefix, element, namespaceuri);
        }

        /// <summary>
        /// Writes out the specified text content.
        /// </summary>
        /// <param name="text">Text to write.</param>
        public void WriteString(string text)
        {
           wtr.WriteString(text);
        }

        /// <summary>
        /// Gets the current version of the library.
        /// </summary>
        public double DllVersion
        {
            get
            {
                // Reads the version field kept on XmlReader, so both classes always report the
                // same value.
                return XmlReader.version;
            }
        }

        /// <summary>
        /// Disposes of the resources (other than memory) used by the XmlWriter.
        /// </summary>
        public void Dispose()
        {
            // Like XmlReader.Dispose, the field is not cleared, so a following Close closes the
            // writer again.
            if (wtr != null)
            {
                wtr.Close();
            }
        }
    }

}
