using System.Collections.Generic;
using System.Xml.Serialization;

namespace ScanData
{
	/// <summary>
	/// The type is serialized under short element names (MD, FOL/FO, FIL/FI, KEY/KE, VAL/VA,
	/// DATA/VD, PRO/PR). Renaming any of them means XML written earlier no longer maps back onto
	/// these properties. XmlSerializer also relies on the implicit public parameterless
	/// constructor.
	/// </summary>
	[System.Serializable]
	[System.Xml.Serialization.XmlType (TypeName="MD")]
	/// <summary>
	/// Class which contains the COM0 result sets. i.e Reults of Deep Clean
	/// </summary>
	// Class which contains the COM0 result sets. i.e Reults of Deep Clean
	public class MDetailSet
	{
		/// <summary>
		/// Backs the Folders Collection 
		/// </summary>
		// Backs the Folders Collection 
		private System.Collections.Generic.List<KyD.XyL> folders;
		/// <summary>
		/// Backs the Files Collection 
		/// </summary>
		// Backs the Files Collection 
		private System.Collections.Generic.List<XyQ.ryc> files;
		/// <summary>
		/// Backs the Keys Collection 
		/// </summary>
		// Backs the Keys Collection 
		private System.Collections.Generic.List<O59.L5g> keys;
		/// <summary>
		/// Backs the Values Collection 
		/// </summary>
		// Backs the Values Collection 
		private System.Collections.Generic.List<s5N.o5o> values;
		/// <summary>
		/// Backs the Other Collection 
		/// </summary>
		// Backs the Other Collection 
		private System.Collections.Generic.List<fye.Xyr> others;
		/// <summary>
		/// Backs The process collections 
		/// </summary>
		// Backs The process collections 
		private System.Collections.Generic.List<fbQ.qbc> processes;

		/// <summary>
		/// All backing lists start null. A list stays null unless it is set in code or its wrapper
		/// element is present when deserializing.
		/// </summary>
		[System.Xml.Serialization.XmlArray("FOL")]
		[System.Xml.Serialization.XmlArrayItem(typeof (KyD.XyL), ElementName="FO")]
		/// <summary>
		/// Gets or Sets folders 
		/// </summary>
		// Gets or Sets folders 
		public System.Collections.Generic.List<KyD.XyL> Folders {
				get { return folders; }
				set { folders = value; }
		}
		[System.Xml.Serialization.XmlArray("FIL")]
		[System.Xml.Serialization.XmlArrayItem(typeof (XyQ.ryc), ElementName="FI")]
		/// <summary>
		/// Gets or Sets Files 
		/// </summary>
		// Gets or Sets Files 
		public System.Collections.Generic.List<XyQ.ryc> Files {
				get { return files; }
				set { files = value; }
		}
		/// <summary>
		/// The order of attributes on a property does not matter to XmlSerializer.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem(typeof (O59.L5g), ElementName="KE")]
		[System.Xml.Serialization.XmlArray("KEY")]
		/// <summary>
		/// Gets or Sets Keys 
		/// </summary>
		// Gets or Sets Keys 
		public System.Collections.Generic.List<O59.L5g> Keys {
				get { return keys; }
				set { keys = value; }
		}
		[System.Xml.Serialization.XmlArrayItem(typeof (s5N.o5o), ElementName="VA")]
		[System.Xml.Serialization.XmlArray("VAL")]
		/// <summary>
		/// Gets or Sets Values 
		/// </summary>
		// Gets or Sets Values 
		public System.Collections.Generic.List<s5N.o5o> Values {
				get { return values; }
				set { values = value; }
		}
		/// <summary>
		/// Others is written as DATA/VD, names that do not follow the property name.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem(typeof (fye.Xyr), ElementName="VD")]
		[System.Xml.Serialization.XmlArray("DATA")]
		/// <summary>
		/// Gets or Sets other deep clean results 
		/// </summary>
		// Gets or Sets other deep clean results 
		public System.Collections.Generic.List<fye.Xyr> Others {
				get { return others; }
				set { others = value; }
		}
		[System.Xml.Serialization.XmlArray("PRO")]
		[System.Xml.Serialization.XmlArrayItem(typeof (fbQ.qbc), ElementName="PR")]
		/// <summary>
		/// Gets or Sets Processes 
		/// </summary>
		// Gets or Sets Processes 
		public System.Collections.Generic.List<fbQ.qbc> Processes {
				get { return processes; }
				set { processes = value; }
		}
	}
}
