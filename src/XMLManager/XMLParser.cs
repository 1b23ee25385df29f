using System;
using System.IO;
using System.Xml.Serialization;

namespace XMLManager
{
    /// <summary>
    /// Reads a ParserMetaData XML file into an object of the given type.
    /// </summary>
    public class XMLParser
    {
        public object ParseXML(string filePath, Type type)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            using (StreamReader reader = new StreamReader(filePath))
            {
                return serializer.Deserialize(reader);
            }
        }
    }
}
