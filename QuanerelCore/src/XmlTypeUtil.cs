/*
 * Turns an object into XML text and back with XmlSerializer, building a new serializer for the
 * given type on each call.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Quanerel.Core
{
    /// <summary>
    /// 对象与 XML 文本的相互转换（XmlSerializer）
    /// </summary>
    public static class XmlTypeUtil
    {
        public static string Serializer(Type type, object obj)
        {
            using (StringWriter writer = new StringWriter())
            {
                // A StringWriter reports UTF-16, so the XML declaration in the result says utf-16.
                new XmlSerializer(type).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static object Deserialize(Type type, string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                // The text's root element has to match the given type, or XmlSerializer throws
                // InvalidOperationException.
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
