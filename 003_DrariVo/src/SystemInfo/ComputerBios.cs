/*
 * Wraps a WMI BIOS object. The base class receives the raw management object; the constructor also
 * converts its BiosCharacteristics codes to enum values and reads the serial number, lower-cased
 * when non-empty. ToString prints the base properties text, then one line per characteristic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management;

namespace SystemInfo
{
    class ComputerBios : WmiObject
    {
        public IEnumerable<BiosCharacteristics> GetCharacteristics() {
            return characteristics;
        }

        private void SetCharacteristics(IEnumerable<BiosCharacteristics> value) {
            characteristics = value;
        }

        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            private set
            {
                this.serialNumber = value;
            }
        }


        public ComputerBios(ManagementBaseObject managementObject) : base(managementObject)
        {
            // The property must hold a ushort array; each code is cast to BiosCharacteristics
            // without a check, so a code with no enum member is kept as its number.
            ushort[] characteristicValues = (ushort[])managementObject["BiosCharacteristics"];

            this.SetCharacteristics(
                    (from value in characteristicValues select (BiosCharacteristics)value).ToArray()
            );



            this.SerialNumber = GetPropertyValue<String>(managementObject, "SerialNumber");

            if (! String.IsNullOrEmpty(this.SerialNumber))
            {
                this.SerialNumber = this.SerialNumber.ToLower();
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendLine(GetPropertiesText());

            foreach (BiosCharacteristics characteristic in GetCharacteristics())
            {
                // Enum.GetName returns null for a code with no named member, and AppendLine then
                // writes an empty line.
                string name = Enum.GetName(typeof(BiosCharacteristics), characteristic);
                
                builder.AppendLine(name);
            }
            
            return builder.ToString();

        }

        private IEnumerable<BiosCharacteristics> characteristics;

        private string serialNumber;
    }
}
