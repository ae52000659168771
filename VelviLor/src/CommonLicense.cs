using VelviLor.RMS.Inputs;
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace VelviLor
{
    /// <summary>
    /// Defintition of a license with unify format for SL and LEAP.
    /// </summary>
    public class CommonLicense
    {
        private string _featureDesc;

        #region Property
        /// <summary>
        /// Get the feature name.
        /// </summary>
        public string FeatureName { get; set; }

        /// <summary>
        /// Get the feature description
        /// </summary>
        [XmlIgnore]
        public string FeatureDesc
        {
            get
            {
                // Falls back to FeatureName when no description is set or it is blank, so the
                // getter can differ from what was assigned.
                return string.IsNullOrWhiteSpace(_featureDesc) ? this.FeatureName : _featureDesc;
            }
            set 
            {
                _featureDesc = value;
            }
        }

        /// <summary>
        /// Get the feature version.
        /// </summary>
        [XmlIgnore]
        public string Version { get; set; }

        /// <summary>
        /// Get the feature hash id.
        /// </summary>
        [XmlIgnore]
        public string Hash { get; set; }

        /// <summary>
        /// Get the Activation string.
        /// </summary>
        public string ActString { get; set; }

        /// <summary>
        /// Get the Authorisation id.
        /// </summary>
        public string AID { get; set; }

        /// <summary>
        /// Get the protection key.
        /// </summary>
        public string PKey { get; set; }
 
        /// <summary>
        /// Get or set the number of seat activated.
        /// </summary>
        /// <DefaultValue> 
        ///      0
        /// </DefaultValue>
        public int NumSeats { get; set; }

        /// <summary>
        /// Get or set the number of seat to revoke on server shutdown. Only valid if IS_REVOKE_SEATS_ON_CLOSE attribute is set
        /// </summary>
        /// <DefaultValue> 
        ///      0
        /// </DefaultValue>
        public int NumSeats2Revoke { get; set; }

        /// <summary>
        /// Get license validity death date.
        /// </summary>
        [XmlIgnore]
        public DateTime? DeathDate { get; set; }

        /// <summary>
        /// Get or set the feature status.
        /// </summary>
        /// <DefaultValue> 
        ///     UNKNOWN
        /// </DefaultValue>
        public LicenseStatus Status { get; set; }
        
        /// <summary>
        /// Get license transfert permission ticket.
        /// </summary>
        public string PermTicket { get; set; }

        /// <summary>
        /// Get license transfert revocation ticket.
        /// </summary>
        public string Proof { get; set; }

        /// <summary>
        /// Get or set additional license information.
        /// </summary>
        [XmlIgnore]
        public object LicenseInfo { get; set; }

        #endregion

        #region Ctor

        public CommonLicense()
        {
        }

        public CommonLicense(CommonLicense src)
        {
            FeatureName = src.FeatureName;

            // Copies the backing field, not FeatureDesc, so a copy of a license with no
            // description still falls back to its own FeatureName.
            _featureDesc = src._featureDesc;
    
            Version = src.Version;
            Hash = src.Hash;
            ActString = src.ActString;
            AID = src.AID;
            PKey = src.PKey;
            NumSeats = src.NumSeats;
            NumSeats2Revoke = src.NumSeats2Revoke;
            // DeathDate is not serialized, so a license reloaded from XML has no death date.
            DeathDate = src.DeathDate;
            Status = src.Status;
            PermTicket = src.PermTicket;
            Proof = src.Proof;
            // LicenseInfo is shared by reference with the source, so changes made through it show
            // in both licenses.
            LicenseInfo = src.LicenseInfo;
        }
        #endregion

        #region Override
        public override string ToString()
        {
            // The feature name fills both the name slot and the bracketed slot because both read
            // argument 0.
            return string.Format("Feature: {0}({0}), nseats={1}, DeathDate={2}, status={3}",
                this.FeatureName, this.NumSeats, this.DeathDate, this.Status);
        }
        #endregion
    }
}
