/*
 * Defines the XML shape of a part-row diff: a PartRowChanges with NewRow and DeletedRow flags and
 * a list of PartColumnChange entries. Each entry carries the column name and its old and new text
 * as attributes.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace NormeLin.Plm.PartLog
{
    public class PartRowChanges
    {
        private bool _newRow;
        private bool _deletedRow;

        public bool NewRow { get { return _newRow; } set { _newRow = value; } }
        public bool DeletedRow { get { return _deletedRow; } set { _deletedRow = value; } }

        private List<PartColumnChange> _plgCharges = new List<PartColumnChange>();

        /// <summary>
        /// Serialized as a Changes element whose items are named Changed.
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Changed")]
        public List<PartColumnChange> Changes { get { return _plgCharges; } set { _plgCharges = value; } }

        /// <summary>
        /// Follows XmlSerializer's Specified pattern: when the list is null or empty, the Changes
        /// element is omitted.
        /// </summary>
        [XmlIgnore]
        public bool ChangesSpecified
        {
            get { return (Changes == null) ? false : Changes.Count > 0; }
        }
    }

    public class PartColumnChange
    {
        private string _colName;
        private string _oldValue;
        private string _newValue;

        [XmlAttribute]
        public string ColName { get { return _colName; } set { _colName = value; } }
        /// <summary>
        /// XmlSerializer writes no attribute for a null string, so a cleared or newly set value
        /// shows only one of OldValue or NewValue.
        /// </summary>
        [XmlAttribute]
        public string OldValue { get { return _oldValue; } set { _oldValue = value; } }
        [XmlAttribute]
        public string NewValue { get { return _newValue; } set { _newValue = value; } }
    }
}
