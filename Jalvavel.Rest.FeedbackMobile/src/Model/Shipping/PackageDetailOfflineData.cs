/*
 * Bundles a package id and a company id with five PackageDetail lists (added, removed, updated,
 * available and current) and a list of PartInstance, all under the ShippingMobile namespace. No
 * constructor runs, so every list is null until it is assigned. Code that reads this payload must
 * handle null lists as well as empty ones, and nothing here keeps the lists consistent with each
 * other.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    [DataContract(Namespace = "ShippingMobile", Name = "PackageDetailOfflineData")]
    [Description("PackageDetailOfflineData")]
    public class PackageDetailOfflineData
    {
        /// <summary>
        /// The field and Description say PackageDetailId, but the property is PackageId, and
        /// because DataMember sets no Name, PackageId is the serialized member name.
        /// </summary>
        private int _packageDetailId;
        [DataMember]
        [Description("PackageDetailId")]
        public int PackageId
        {
            get { return _packageDetailId; }
            set {_packageDetailId = value; }
        }
        private int _companyId;
        [DataMember]
        [Description("CompanyId")]
        public int CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        /// <summary>
        /// The added, removed and updated lists are held apart from the available and current
        /// lists; this class does not merge or apply them, and only carries them.
        /// </summary>
        private List<PackageDetail> _addedPackageDetails;
        [DataMember]
        [Description("AddedPackageDetails")]
        public List<PackageDetail> AddedPackageDetails
        {
            get { return _addedPackageDetails; }
            set { _addedPackageDetails = value; }
        }

        private List<PackageDetail> _removedPackageDetails;
        [DataMember]
        [Description("RemovedPackageDetails")]
        public List<PackageDetail> RemovedPackageDetails
        {
            get { return _removedPackageDetails; }
            set { _removedPackageDetails = value; }
        }

        private List<PackageDetail> _updatedPackageDetails;
        [DataMember]
        [Description("UpdatedPackageDetails")]
        public List<PackageDetail> UpdatedPackageDetails
        {
            get { return _updatedPackageDetails; }
            set { _updatedPackageDetails = value; }
        }

        private List<PackageDetail> _availablePackageDetails;
        [DataMember]
        [Description("AvailablePackageDetails")]
        public List<PackageDetail> AvailablePackageDetails
        {
            get { return _availablePackageDetails; }
            set { _availablePackageDetails = value; }
        }

        private List<PackageDetail> _currentPackageDetails;
        [DataMember]
        [Description("CurrentPackageDetails")]
        public List<PackageDetail> CurrentPackageDetails
        {
            get { return _currentPackageDetails; }
            set { _currentPackageDetails = value; }
        }

        /// <summary>
        /// Part instances travel in their own list, which is not linked by code to any
        /// PackageDetail entry.
        /// </summary>
        private List<PartInstance> _partsInstance;
        [DataMember]
        [Description("PartsInstance")]
        public List<PartInstance> PartsInstance
        {
            get { return _partsInstance; }
            set { _partsInstance = value; }
        }

    }
}
