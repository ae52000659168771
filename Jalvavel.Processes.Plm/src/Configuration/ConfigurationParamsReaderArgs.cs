/*
 * Carries the inputs for a configuration-parameter read: a flag for loading general parameters, a
 * company id and a connection object, each exposed through a plain get/set property with no
 * validation.
 */
namespace Jalvavel.Processes.Plm.Configuration
{
    using NormeLin;

    public class ConfigurationParamsReaderArgs
    {
        private bool loadGeneralParams;
        private int companyId;
        private ConnectionFlavorBase cnxObject;

        public bool LoadGeneralParams
        {
            get
            {
                return this.loadGeneralParams;
            }
            set
            {
                this.loadGeneralParams = value;
            }
        }

        public int CompanyId
        {
            get
            {
                return this.companyId;
            }
            set
            {
                this.companyId = value;
            }
        }

        /// <summary>
        /// No default is assigned, so this stays null until a caller sets it.
        /// </summary>
        public ConnectionFlavorBase CnxObject
        {
            get
            {
                return this.cnxObject;
            }
            set
            {
                this.cnxObject = value;
            }
        }
    }
}
