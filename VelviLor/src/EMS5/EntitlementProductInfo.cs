using System;

namespace VelviLor.EMS5
{
    /// <summary>
    /// Class to hold information to identify a specific product when using directly an entitlement ID.
    /// </summary>
    public class EntitlementProductInfo
    {
        /// <summary>
        /// The product name
        /// </summary>
        internal string ProductName { get; set; }

        /// <summary>
        /// The product version
        /// </summary>
        internal string ProductVersion { get; set; }

        /// <summary>
        /// The product Id
        /// </summary>
        internal string ProductId { get; set; }

        /// <summary>
        /// The feature name
        /// </summary>
        internal string FeatureName { get; set; }

        /// <summary>
        /// The feature version
        /// </summary>
        internal string FeatureVersion { get; set; }

        /// <summary>
        /// The feature Id
        /// </summary>
        internal string FeatureId { get; set; }

        /// <summary>
        /// The license model name
        /// </summary>
        internal string LicenseModelName { get; set; }

        /// <summary>
        /// The license model Id
        /// </summary>
        internal string LicenseModelId { get; set; }

        /// <summary>
        /// Sets the quantity to store on the induced license
        /// </summary>
        internal int Quantity { get; set; }

        /// <summary>
        /// Sets the expiration date of the license got with product
        /// </summary>
        internal DateTime? Expiry { get; private set; }

        /// <summary>
        /// Returns true to ask for a login context license
        /// </summary>
        internal bool IsContext { get; private set; }

        /// <summary>
        /// Returns true in vendor info has been declared
        /// </summary>
        internal bool HasVendorInfo { get { return !string.IsNullOrWhiteSpace(m_vendorPrivateInfo) || !string.IsNullOrWhiteSpace(m_vendorPublicInfo); } }

        /// <summary>
        /// Get (internal) the private vendor info
        /// </summary>
        internal string PrivVendorInfo { get { return m_vendorPrivateInfo; } }

        /// <summary>
        /// Get (internal) the public vendor info
        /// </summary>
        internal string PublVendorInfo => m_vendorPublicInfo;

        /// <summary>
        /// Starting both fields as empty strings keeps HasVendorInfo false and the getters non-null
        /// until SetVendorInfo is called.
        /// </summary>
        private string m_vendorPrivateInfo = string.Empty;
        private string m_vendorPublicInfo = string.Empty;


        /// <summary>
        /// Constructor.
        /// Typical use case : 
        /// using (licMgt = new LicenseManagement())
        /// {
        ///     licMgt.WithProduct(new EntitlementProductInfo()
        ///         .SetQuantity(quantity to be claimed));
        /// }
        /// </summary>
        public EntitlementProductInfo()
        {
        }
        /// <summary>
        /// Set the quantity in order to claim it
        /// </summary>
        /// <param name="qte"></param>
        /// <returns></returns>
        public EntitlementProductInfo SetQuantity(int qte)
        {
            // The value is stored unchecked, so zero or a negative quantity passes through to the
            // claim unchanged.
            Quantity = qte;
            return this;
        }

        /// <summary>
        /// Set the expiry date with wich the license is claimed
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public EntitlementProductInfo SetExpiry(DateTime? exp)
        {
            // Passing null clears any earlier expiry, so the last call wins.
            Expiry = exp;
            return this;
        }

        /// <summary>
        /// Set to ask the claim of a login context license
        /// </summary>
        /// <returns></returns>
        public EntitlementProductInfo SetIsContext()
        {
            // There is no way to reset this flag; once set on an instance it stays true.
            IsContext = true;
            return this;
        }

        /// <summary>
        /// Set the vendor info of the license to be claimed
        /// </summary>
        /// <param name="vendorPublicInfo">public vendor info of the license</param>
        /// <param name="vendorPrivateInfo">private info of the license</param>
        /// <returns></returns>
        public EntitlementProductInfo SetVendorInfo(string vendorPublicInfo, string vendorPrivateInfo)
        {
            // Either argument may be null or blank; HasVendorInfo is true as long as at least one
            // of them has non-whitespace text, and the getters then return null for a null
            // argument.
            m_vendorPublicInfo = vendorPublicInfo;
            m_vendorPrivateInfo = vendorPrivateInfo;
            // Each setter returns this so calls can be chained on one instance, as in the
            // constructor example.
            return this;
        }
    }
}
