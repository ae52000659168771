/*
 * Describes a part by id, index, name, quantity, profile and material names, length, width and a
 * master flag, together with a list of GuidValue entries and one selected entry. GuidValue groups
 * a guid string with two integer keys and an optional SubAssId, and its constructor sets every
 * member to a sentinel. GuidPart has no constructor, so its list and selected value stay null and
 * its numbers stay 0 until they are assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = "FeedbackMobile", Name = "GuidPart")]
    [Description("GuidPart")]
    public class GuidPart
    {
        /// <summary>
        /// Id and index are separate ints with no constructor defaults, so a part built with new or
        /// missing them on the wire has 0 for both.
        /// </summary>
        private int _guidPartId;
        [DataMember]
        [Description("GuidPartId")]
        public int GuidPartId
        {
            get { return _guidPartId; }
            set { _guidPartId = value; }
        }
        private int _guidPartIndex;
        [DataMember]
        [Description("GuidPartIndex")]
        public int GuidPartIndex
        {
            get { return _guidPartIndex; }
            set { _guidPartIndex = value; }
        }
        private string _guidPartName;
        [DataMember]
        [Description("GuidPartName")]
        public string GuidPartName
        {
            get { return _guidPartName; }
            set { _guidPartName = value; }
        }
        private int _guidPartQuantity;
        [DataMember]
        [Description("GuidPartQuantity")]
        public int GuidPartQuantity
        {
            get { return _guidPartQuantity; }
            set { _guidPartQuantity = value; }
        }
        private string _guidPartProfileName;
        [DataMember]
        [Description("GuidPartProfileName")]
        public string GuidPartProfileName
        {
            get { return _guidPartProfileName; }
            set { _guidPartProfileName = value; }
        }
        private string _guidPartMaterialName;
        [DataMember]
        [Description("GuidPartMaterialName")]
        public string GuidPartMaterialName
        {
            get { return _guidPartMaterialName; }
            set { _guidPartMaterialName = value; }
        }
        private double _guidPartLength;
        [DataMember]
        [Description("GuidPartLength")]
        public double GuidPartLength
        {
            get { return _guidPartLength; }
            set { _guidPartLength = value; }
        }
        private double _guidPartWidth;
        [DataMember]
        [Description("GuidPartWidth")]
        public double GuidPartWidth
        {
            get { return _guidPartWidth; }
            set { _guidPartWidth = value; }
        }

        /// <summary>
        /// Defaults to false when it is not set or not present in the payload.
        /// </summary>
        private bool _isMasterPart;
        [DataMember]
        [Description("IsMasterPart")]
        public bool IsMasterPart
        {
            get { return _isMasterPart; }
            set { _isMasterPart = value; }
        }
        /// <summary>
        /// SelectedGuidValue is its own reference and is not tied to GuidValues by code; nothing
        /// here checks that it is one of the list's entries.
        /// </summary>
        private GuidValue _selectedGuidValue;
        [DataMember]
        [Description("SelectedGuidValue")]
        public GuidValue SelectedGuidValue
        {
            get { return _selectedGuidValue; }
            set { _selectedGuidValue = value; }
        }
        private List<GuidValue> _guidValues;
        [DataMember]
        [Description("GuidValues")]
        public List<GuidValue> GuidValues
        {
            get { return _guidValues; }
            set { _guidValues = value; }
        }
    }
    /// <summary>
    /// Serialized in the same FeedbackMobile namespace as GuidPart, which nests it both as the
    /// selected value and as list items.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "GuidValue")]
    [Description("GuidValue")]
    public class GuidValue
    {
        /// <summary>
        /// Holds a plain string, not a System.Guid, so no format is checked when it is set.
        /// </summary>
        private string _grv;
        [DataMember]
        [Description("Guid")]
        public string Guid
        {
            get { return _grv; }
            set { _grv = value; }
        }

        private int _keyRiId;
        [DataMember]
        [Description("KeyRiId")]
        public int KeyRiId
        {
            get { return _keyRiId; }
            set { _keyRiId = value; }
        }
        private int _keyDiId;
        [DataMember]
        [Description("KeyDiId")]
        public int KeyDiId
        {
            get { return _keyDiId; }
            set { _keyDiId = value; }
        }
        /// <summary>
        /// SubAssId is nullable, yet the constructor sets it to -1, so null and -1 are two distinct
        /// states that a reader must handle.
        /// </summary>
        private int? _subAssId;
        [DataMember]
        [Description("SubAssId")]
        public int? SubAssId
        {
            get { return _subAssId; }
            set { _subAssId = value; }
        }
        /// <summary>
        /// Sets the guid to an empty string and each id to -1 rather than the default values. The
        /// data-contract serializer skips constructors, so a deserialized GuidValue that lacks a
        /// member still has null or 0 there.
        /// </summary>
        public GuidValue()
        {
            Guid = string.Empty;
            SubAssId = -1;
            KeyDiId = -1;
            KeyRiId = -1;
        }
    }
}
