/*
 * Holds one characteristic as a name, a data type and either a text or a numeric value. The
 * converting constructor takes the name from Atnam; an Atfor of "NUM" selects Numeric and reads
 * Atflv, and any other format selects Alpha and reads Atwrt. The value field that is not read
 * keeps its default, null or 0. The debugger display shows numbers bare and everything else
 * quoted.
 */
using NormeLin.Base;
using System;
using System.Diagnostics;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    internal class SpCharacteristic
    {
        private string name;
        private CharacteristicDataType type;
        private string stringValue;
        private double numericValue;

        internal string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        internal CharacteristicDataType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        internal string StringValue
        {
            get { return this.stringValue; }
            set { this.stringValue = value; }
        }

        internal double NumericValue
        {
            get { return this.numericValue; }
            set { this.numericValue = value; }
        }

        internal SpCharacteristic()
        {
        }

        internal SpCharacteristic(Char SAPChar)
        {
            this.Name = SAPChar.Atnam;
            // The test is exact and case-sensitive, so "num" or a null Atfor becomes Alpha.
            this.Type = SAPChar.Atfor == "NUM" ? CharacteristicDataType.Numeric : CharacteristicDataType.Alpha;
            switch (this.Type)
            {
                case CharacteristicDataType.Alpha:
                    this.StringValue = SAPChar.Atwrt;
                    break;
                case CharacteristicDataType.Numeric:
                    this.NumericValue = SAPChar.Atflv;
                    break;
            }
        }

        private string DebuggerDisplay
        {
            get
            {
                string rVal = $"{Name}: ";
                // Every non-Numeric type takes the default branch, and a null StringValue is shown
                // as ''.
                switch (Type)
                {
                    case CharacteristicDataType.Numeric:
                        rVal += NumericValue.ToString();
                        break;
                    default:
                        rVal += $"'{StringValue}'";
                        break;
                }
                return rVal;
            }
        }
    }
}
