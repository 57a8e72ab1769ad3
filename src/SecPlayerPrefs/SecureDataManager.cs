using System.IO;
using System.Xml.Serialization;
using System.Text;
using System;

namespace SecPlayerPrefs{
    public class SecureDataManager<T> where T : new()
    {
        private T stats;
        private string key;

        public SecureDataManager(string filename)
        {
            key = filename;

            stats = Load();
        }

        public T Get()
        {
            return stats;
        }

        private T Load()
        {
            if (!SecurePlayerPrefs.HasKey(key))
                return new T();

            string xml = SecurePlayerPrefs.GetString(key);

            T _T = DeserializeObject(xml);
            return _T;
        }

        public void Save(T stats)
        {
            string xml = SerializeObject(stats);
            SecurePlayerPrefs.SetString(key, xml);
            SecurePlayerPrefs.Save();
        }

        private string SerializeObject(T pObject)
        {
            string serializedXML = null;
            MemoryStream memoryStream = new MemoryStream();
            XmlSerializer xs = new XmlSerializer(typeof(T));
            System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(memoryStream, Encoding.UTF8);
            xs.Serialize(xmlTextWriter, pObject);
            memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
            serializedXML = UTF8ByteArrayToString(memoryStream.ToArray());
            return serializedXML;
        }

        private T DeserializeObject(string pXmlizedString)
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
            System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(memoryStream, Encoding.UTF8);
            return (T)xs.Deserialize(memoryStream);
        }

        private static string UTF8ByteArrayToString(Byte[] characters)
        {

            UTF8Encoding encoding = new UTF8Encoding();
            String constructedString = encoding.GetString(characters);
            return (constructedString);
        }

        private static Byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            Byte[] byteArray = encoding.GetBytes(pXmlString);
            return byteArray;
        }

    }
}
