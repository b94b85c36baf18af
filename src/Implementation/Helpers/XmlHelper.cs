/*
 * Converts between XML strings and objects with XmlSerializer, passing the text through an
 * in-memory stream in both directions; the Parse and GetXml methods of the model classes all rely
 * on these two methods.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace JaltaTor.EETLibrary.Implementation.Helpers
{
    /// <summary>
    /// Helper for serialization and deserialization of XML. 
    /// </summary>
    internal static class XmlHelper
    {
        internal static object DeserializeString(string str, Type type)
        {
            using (MemoryStream memstr = new MemoryStream()) {
                using (StreamWriter stream = new StreamWriter(memstr)) {
                    stream.Write(str);
                    stream.Flush();
                    // Writing left the position at the end of the stream, so without this rewind
                    // Deserialize would find no content.
                    memstr.Position = 0;

                    XmlSerializer serializer = new XmlSerializer(type);
                    return serializer.Deserialize(memstr);
                }
            }
        }

        internal static string SerializeObject(object obj, Type type, string ns)
        {
            using (MemoryStream memstr = new MemoryStream()) {
                using (StreamReader reader = new StreamReader(memstr)) {
                    // Remove useless namespaces.
                    XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                    // Maps the empty prefix to ns, so elements in that namespace are written
                    // unprefixed; EETTrzba passes its schema namespace and the other model classes
                    // pass String.Empty.
                    namespaces.Add(String.Empty, ns);

                    // Serialize the object to a string.
                    XmlSerializer serializer = new XmlSerializer(type);
                    serializer.Serialize(memstr, obj, namespaces);
                    // The reader wraps the same stream that was just written, so it must be
                    // rewound before ReadToEnd can return the XML text.
                    memstr.Position = 0;
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
