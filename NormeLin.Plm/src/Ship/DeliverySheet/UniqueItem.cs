/*
 * Holds the identity and audit fields shared by delivery sheet items and maps them to XML, with Id
 * and Name as attributes and the rest as ordered child elements. The element sequence follows the
 * Order values, not declaration order. The result is creation date, creation user id, creation
 * user name, then modification date, modification user id, modification user name, followed by the
 * Guid, Description and comment elements. Each nullable date and user id has a Specified companion
 * that drops its element when it is empty.
 */
using System;
using System.Xml.Serialization;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public abstract class UniqueItem
    {
        private int _id;
        /// <summary>
        /// Attributes are unaffected by Order and come before all child elements, including those
        /// of derived classes.
        /// </summary>
        [XmlAttribute("id")]
        public int Id { get { return this._id; } set { _id = value; } }
        private string _name;
        [XmlAttribute("name")]
        public string Name { get { return this._name; } set { _name = value; } }
        private Nullable<DateTime> _creationDate;
        [XmlElement("CreationDate", Order = 0)]
        public Nullable<DateTime> CreationDate { get { return this._creationDate; } set { _creationDate = value; } }
        /// <summary>
        /// The serializer reads this, and the other Specified properties in this class, before
        /// writing the matching element. A null value writes no element.
        /// </summary>
        [XmlIgnore]
        public bool CreationDateSpecified { get { return this.CreationDate.HasValue; } }
        private Nullable<DateTime> _modificationDate;
        [XmlElement("ModificationDate", Order = 3)]
        public Nullable<DateTime> ModificationDate { get { return this._modificationDate; } set { _modificationDate = value; } }
        [XmlIgnore]
        public bool ModificationDateSpecified { get { return this.ModificationDate.HasValue; } }
        private Nullable<int> _creationUserId;
        [XmlElement("CreationUserId", Order = 1)]
        public Nullable<int> CreationUserId { get { return this._creationUserId; } set { _creationUserId = value; } }
        [XmlIgnore]
        public bool CreationUserIdSpecified { get { return this.CreationUserId.HasValue; } }
        /// <summary>
        /// String fields have no Specified companion. XmlSerializer omits them when null, but an
        /// empty string still writes an empty element.
        /// </summary>
        private string _creationUserName;
        [XmlElement("CreationUserName", Order = 2)]
        public string CreationUserName { get { return this._creationUserName; } set { _creationUserName = value; } }
        private Nullable<int> _modificationUserId;
        [XmlElement("ModificationUserId", Order = 4)]
        public Nullable<int> ModificationUserId { get { return this._modificationUserId; } set { _modificationUserId = value; } }
        [XmlIgnore]
        public bool ModificationUserIdSpecified { get { return this.ModificationUserId.HasValue; } }
        private string _modificationUserName;
        [XmlElement("ModificationUserName", Order = 5)]
        public string ModificationUserName { get { return this._modificationUserName; } set { _modificationUserName = value; } }
        private string _guid;
        [XmlElement("Guid", Order = 6)]
        public string Guid { get { return this._guid; } set { _guid = value; } }
        private string _description;
        [XmlElement("Description", Order = 7)]
        public string Description { get { return this._description; } set { _description = value; } }
        private string _comment1;
        [XmlElement("Comment1", Order = 8)]
        public string Comment1 { get { return this._comment1; } set { _comment1 = value; } }
        private string _comment2;
        [XmlElement("Comment2", Order = 9)]
        public string Comment2 { get { return this._comment2; } set { _comment2 = value; } }
        private string _comment3;
        [XmlElement("Comment3", Order = 10)]
        public string Comment3 { get { return this._comment3; } set { _comment3 = value; } }
        /// <summary>
        /// The constructor is protected so that only derived types construct the class, and it
        /// leaves every field at its default.
        /// </summary>
        protected UniqueItem()
        {
        }
    }
}
