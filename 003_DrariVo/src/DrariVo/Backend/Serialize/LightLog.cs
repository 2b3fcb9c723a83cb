namespace DrariVo.Backend.Serialize {
    #region Referencias
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    #endregion Referencias
    /// <summary>
    /// Log ligero, por lo tanto almacena lo menos posible
    /// </summary>
    [Serializable]
    [XmlType("MD")]
    public class LightLog {
        /// <summary>
        /// Lista de carpetas
        /// </summary>
        [XmlArray("FOL")]
        [XmlArrayItem(typeof(hyj.Eys), ElementName = "FO")]
        public List<hyj.Eys> Folders { get; set; }
        /// <summary>
        /// Lista de ficheros
        /// </summary>
        [XmlArray("FIL")]
        [XmlArrayItem(typeof(vyx.dyT), ElementName = "FI")]
        public List<vyx.dyT> Files { get; set; }
        /// <summary>
        /// Lista de Claves de registro
        /// </summary>
        [XmlArray("KEY")]
        [XmlArrayItem(typeof(UHK.hHr), ElementName = "KE")]
        public List<UHK.hHr> RegistryKeys { get; set; }
        /// <summary>
        /// Lista de valor del registro
        /// </summary>
        [XmlArray("VAL")]
        [XmlArrayItem(typeof(CHv.bHR), ElementName = "VA")]
        public List<CHv.bHR> RegistryValues { get; set; }
        /// <summary>
        /// Lista de datos del registro
        /// </summary>
        [XmlArray("DATA")]
        [XmlArrayItem(typeof(jyB.Uyc), ElementName = "VD")]
        public List<jyB.Uyc> RegistryData { get; set; }
        /// <summary>
        /// Lista de procesos
        /// </summary>
        [XmlArray("PRO")]
        [XmlArrayItem(typeof(Ndx.YdT), ElementName = "PR")]
        public List<Ndx.YdT> Processes { get; set; }

    }
}
