/*
 * Stores one object of type T as UTF-8 XML text under a SecurePlayerPrefs key. The constructor
 * loads the stored value at once, or a new T if the key is absent, and Get returns that cached
 * instance. Save serializes the object passed in and flushes SecurePlayerPrefs without replacing
 * the cached instance, so Get keeps returning what was loaded.
 */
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

        /// <summary>
        /// A missing key yields a fresh T; the new() constraint is what allows this.
        /// </summary>
        private T Load()
        {
            if (!SecurePlayerPrefs.HasKey(key))
                return new T();

            string xml = SecurePlayerPrefs.GetString(key);

            return DeserializeObject(xml);
        }

        public void Save(T stats)
        {
            string xml = SerializeObject(stats);
            SecurePlayerPrefs.SetString(key, xml);
            SecurePlayerPrefs.Save();
        }

        /// <summary>
        /// Serializes through an XmlTextWriter into memory with UTF-8 encoding, then decodes the
        /// bytes into the string that is stored.
        /// </summary>
        private string SerializeObject(T pObject)
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlSerializer xs = new XmlSerializer(typeof(T));
            System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(memoryStream, Encoding.UTF8);
            xs.Serialize(xmlTextWriter, pObject);
            return UTF8ByteArrayToString(memoryStream.ToArray());
        }

        /// <summary>
        /// Turns the stored string back into UTF-8 bytes for XmlSerializer, which needs T to have a
        /// public parameterless constructor.
        /// </summary>
        private T DeserializeObject(string pXmlizedString)
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
            return (T)xs.Deserialize(memoryStream);
        }

        private static string UTF8ByteArrayToString(Byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(characters);
        }

        private static Byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetBytes(pXmlString);
        }

    }
}
