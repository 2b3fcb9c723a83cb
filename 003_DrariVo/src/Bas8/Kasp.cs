/*
 * Maps a root "newdataset" XML element to an object whose only content is a list of zask.tas0
 * items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Bas8
{
    [Serializable]
    [XmlRoot("newdataset")]
    [XmlType("newdataset")]
    public class Kasp
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<zask.tas0> deviceList;

        /// <summary>
        /// Each item is written as its own "device" element directly under the root, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement("device")]
        public List<zask.tas0> device
        {
            get { return this.deviceList; }
            set { this.deviceList = value; }
        }
    }
}
