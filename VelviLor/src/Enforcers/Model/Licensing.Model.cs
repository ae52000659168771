namespace VelviLor.Enforcers.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using ValvoNia.Base;

    /// <summary>
    /// <see cref="TechnicalLicensingInfo"/> holds additional information for technical and
    /// non-tecnical licenses.
    /// </summary>
    public class TechnicalLicensingInfo
    {
        /// <summary>
        /// TechnicalLicensingInfo.HighestVersionAllowed gets or sets the highest version
        /// that is allowed to run on a license.
        /// </summary>
        public Version HighestVersionAllowed { get; set; }

        /// <summary>
        /// TechnicalLicensingInfo.CustomerName gets or sets the customer name, i.e.
        /// the owner of the license.
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// TechnicalLicensingInfo.HasDebugMode gets or sets a value indicating whether
        /// this license is a debug license (i.e., not limited in number of activations).
        /// </summary>
        public bool HasDebugMode { get; set; }

        /// <summary>
        /// TechnicalLicensingInfo.ErpId gets or sets the ERP id of the license.
        /// </summary>
        public int ErpId { get; set; } = -1;
    }
}
