/*
 * Pav is an XML-serializable holder for six lists: folders, files, keys, values, data and
 * processes. Each list is written as a short wrapper element holding short item elements; for
 * example, Folders becomes FOL containing FO items.
 */
using dKr;
using fKn;
using GLW;
using PKS;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using W8S;
using YLh;

namespace eal
{
    /// <summary>
    /// The type serializes as MD. Renaming a property leaves the XML unchanged, but changing an
    /// element name means XML with the old names no longer fills these lists.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "MD")]
    public class Pav
    {
        [XmlArrayItem(typeof(BLM), ElementName = "FO")]
        [XmlArray("FOL")]
        public List<BLM> Folders { get; set; }

        [XmlArrayItem(typeof(h8q), ElementName = "FI")]
        [XmlArray("FIL")]
        public List<h8q> Files { get; set; }

        [XmlArray("KEY")]
        [XmlArrayItem(typeof(sK3), ElementName = "KE")]
        public List<sK3> Keys { get; set; }

        [XmlArrayItem(typeof(zKQ), ElementName = "VA")]
        [XmlArray("VAL")]
        public List<zKQ> Values { get; set; }

        [XmlArrayItem(typeof(zLt), ElementName = "VD")]
        [XmlArray("DATA")]
        public List<zLt> Data { get; set; }

        [XmlArrayItem(typeof(xKq), ElementName = "PR")]
        [XmlArray("PRO")]
        public List<xKq> Processes { get; set; }
    }
}
