/*
 * Holds the import settings that Import passes to the conversion and serializes through
 * LinkDllLoader: a unit, a grade, several string settings with fixed defaults and a default part
 * type. The unit starts from Param.Unite, and Import overwrites it again when Param.UniteDefaut is
 * set.
 */
using System;
using ValvoNia.Base;
using Enums = ValvoNia.Base.Enums;
using ElnoRa.Link;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Brararo.Imp1
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        private PartType defaultType;

        public override bool CanDeleteImportedFiles => true;

        /// <summary>
        /// Param.Unite is read when each instance is created, so later changes to it don't reach
        /// existing options.
        /// </summary>
        private Enums.Unite unit = Param.Unite;

        public Enums.Unite Unit
        { get => unit; set => unit = value; }
        private string grade = "44.0";

        public string Grade
        { get => grade; set => grade = value; }

        private string notchLength = "BST01L";
        public string NotchLength
        { get => notchLength; set => notchLength = value; }
        private string notchWidth = "BST01W";
        public string NotchWidth
        { get => notchWidth; set => notchWidth = value; }
        private string notchRadius = "BST01FIL";
        public string NotchRadius
        { get => notchRadius; set => notchRadius = value; }
        private string notchCode = string.Empty;
        public string NotchCode
        { get => notchCode; set => notchCode = value; }

        private string slotDiameter = "EP01H";
        public string SlotDiameter
        { get => slotDiameter; set => slotDiameter = value; }

        private string slotLength = "EP01L";
        public string SlotLength
        { get => slotLength; set => slotLength = value; }

        private string partLeft = "LEFT";
        public string PartLeft  
        { get => partLeft; set => partLeft = value; }
  
        private string partRight = "RIGHT";
        public string PartRight
        { get => partRight; set => partRight = value; }

        private string rondDiameter = "PERCHAGE";
        public string RondDiameter
        { get => rondDiameter; set => rondDiameter = value; }

        public PartType DefaultType
        { get => defaultType; set => defaultType = value; }

        /// <summary>
        /// Excluded from XML so that only DefaultType is stored; it reads and writes DefaultType as
        /// an int.
        /// </summary>
        [XmlIgnore]
        public int DefaultTypeBindable
        {
            get => (int)DefaultType;

            set => DefaultType = (PartType)value;
        }

        /// <summary>
        /// Only PartType.PartRight gives PartRight; every other value gives PartLeft.
        /// </summary>
        public string GetPartSuffix(PartType side)
        {
            if (side == PartType.PartRight)
                return PartRight;
            else
                return PartLeft;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild the options.
        /// </summary>
        public ImportOptions() { }
    }
}
