using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ListFiles
{
    /// <summary>
    /// Saves and loads the driver updater's lists (the scanned drivers, the updates by position,
    /// the backed-up drivers) as JSON files, and reads its XML device lists.
    /// </summary>
    public static class ListFileStore
    {
        /// <summary>Loads value from the file; false (value kept) when it is missing, unreadable or empty.</summary>
        public static bool Load<T>(ref T value, string path)
        {
            try
            {
                T loaded = JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
                if (loaded == null)
                {
                    return false;
                }
                value = loaded;
                return true;
            }
            catch (Exception ex)
            {
                F6tU.h6tV.k6tA.wV9("Load " + path + ": ", ex.Message);
                return false;
            }
        }

        /// <summary>Loads a dictionary from the file, as Fl.</summary>
        public static bool LoadDictionary<TKey, TValue>(ref Dictionary<TKey, TValue> value, string path)
        {
            return Load(ref value, path);
        }

        /// <summary>Saves value to the file, making its folder; a failure is logged.</summary>
        public static void Save<T>(T value, string path)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonConvert.SerializeObject(value));
            }
            catch (Exception ex)
            {
                F6tU.h6tV.k6tA.wV9("Save " + path + ": ", ex.Message);
            }
        }

        /// <summary>Saves a dictionary to the file, as Save.</summary>
        public static void SaveDictionary<TKey, TValue>(Dictionary<TKey, TValue> value, string path)
        {
            Save(value, path);
        }

        /// <summary>Reads an object from its XML text.</summary>
        public static T FromXml<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
