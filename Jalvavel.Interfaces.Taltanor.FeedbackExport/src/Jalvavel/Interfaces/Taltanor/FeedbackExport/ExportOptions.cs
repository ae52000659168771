/*
 * Holds the settings of the feedback export: the company and workstation IDs it filters by and the
 * ID of the last processed feedback. The company table is read on first use and then kept. The
 * constructor fills in the two company IDs from that table. XML serialization stores the settings.
 */
#region Using directives

using System;
using System.Xml.Serialization;

using NormeLin.Base.Company;
using Jalvavel.Processes.Api.Model.Link;

#endregion

namespace Jalvavel.Interfaces.Taltanor.FeedbackExport
{
    [Serializable()]
    public class ExportOptions : LinkOptions
    {
        internal const string DefaultVelberexCompanyName = "VELBEREX";
        internal const string DefaultTaltanorCompanyName = "STEEL SERVICE CENTER";

        private int lastProcessedFeedbackId;
        /// <summary>
        /// The IDs are typed object so they can hold null or DBNull, which the export treats as not
        /// configured.
        /// </summary>
        private object velberexCpyId;
        private object taltanorCpyId;
        private object shippingWsId;
        private object productionWsId;
        private Company_Table companyTable;

        /// <summary>
        /// Keeps the cached company table out of the serialized options, so it is queried again
        /// after loading.
        /// </summary>
        [XmlIgnore()]
        public Company_Table CompanyTable
        {
            get
            {
                if (companyTable == null)
                    companyTable = Company_Factory.GetAll();
                return companyTable;
            }
        }

        /// <summary>
        /// Gets or sets the VELBEREX company id.
        /// </summary>
        public object VelberexCpyId
        {
            get { return velberexCpyId; }
            set { velberexCpyId = value; }
        }


        /// <summary>
        /// Gets or sets the TALTANOR company id.
        /// </summary>
        public object TaltanorCpyId
        {
            get { return taltanorCpyId; }
            set { taltanorCpyId = value; }
        }


        /// <summary>
        /// Gets or sets the last processed feedback id.
        /// </summary>
        public int LastProcessedFeedbackId
        {
            get { return lastProcessedFeedbackId; }
            set { lastProcessedFeedbackId = value; }
        }


        /// <summary>
        /// Gets or sets the shipping workstation id.
        /// </summary>
        public object ShippingWsId
        {
            get { return shippingWsId; }
            set { shippingWsId = value; }
        }


        /// <summary>
        /// Gets or sets the production workstation id.
        /// </summary>
        public object ProductionWsId
        {
            get { return productionWsId; }
            set { productionWsId = value; }
        }


        /// <summary>
        /// The parameterless constructor also runs when the XML serializer builds the object.
        /// Preset company IDs are then overwritten by any stored values.
        /// </summary>
        public ExportOptions()
        {
            if (CompanyTable != null && CompanyTable.Count > 0)
            {
                var velberexRows = CompanyTable.Select(string.Format(ResourceStrings.GetString(27570), ResourceStrings.GetString(27383)));

                // Only an unambiguous match is taken. With zero or several matching rows the ID
                // stays null and has to be chosen in the options.
                if (velberexRows.Length == 1)
                    velberexCpyId = velberexRows[0].CPY_ID;

                var taltanorRows = CompanyTable.Select(string.Format(ResourceStrings.GetString(27570), ResourceStrings.GetString(27372)));

                if (taltanorRows.Length == 1)
                    taltanorCpyId = taltanorRows[0].CPY_ID;
            }
        }

    }
}
