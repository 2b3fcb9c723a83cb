using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace hxy
{
    /// <summary>
    /// Holds one signature id and its value list. Custom serialization writes them under the fixed
    /// names "m_Id" and "m_Spyware", so renaming the fields does not break existing serialized
    /// data.
    /// </summary>
    [Serializable]
    public class oxb<T> : ISerializable
    {
        private int id;

        private List<T> spyware;

        public int GetId()
        {
            return this.id;
        }

        public void SetId(int value)
        {
            this.id = value;
        }

        public List<T> GetSpyware()
        {
            return this.spyware;
        }

        public void SetSpyware(List<T> value)
        {
            this.spyware = value;
        }

        /// <summary>
        /// The list starts empty rather than null, so GetSpyware callers can iterate and sort it
        /// without checks.
        /// </summary>
        public oxb()
        {
            this.id = 0;
            this.spyware = new List<T>();
        }

        public oxb(SerializationInfo info, StreamingContext context)
        {
            this.id = info.GetInt32("m_Id");
            this.spyware = (List<T>)info.GetValue("m_Spyware", typeof(List<T>));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("m_Id", this.id);
            info.AddValue("m_Spyware", this.spyware, typeof(List<T>));
        }
    }
}
