using System;
using ValvoNia.Base.Enums;
using NormeLin;

namespace Jalvavel.Processes.Plm.Company
{
    /// <summary>
    /// Company reader arguments
    /// </summary>
    public class CompanyReaderArgs
    {
        // private Company ID
        private int m_CompanyId;

        // private Employee Id
        private int m_EmployeeId;

        // private Company
        private Jalvavel.Processes.Api.Model.Company m_Company;

        // private object descriptor
        private CompanyOptionType m_OptionsToLoad;

        //private connection mode
        private ConnectionFlavorBase m_CnxObject;

				/// <summary>
				/// Load company parameters
				/// </summary>
        private bool m_LoadConfigParameters;

       /// <summary>
        /// Company Id to read
        /// </summary>  
        public int CompanyId
        {
            get
            {
                return this.m_CompanyId;
            }

            set
            {
                this.m_CompanyId = value;
            }
        }

        /// <summary>
        /// eMPLOYEE Id to read
        /// </summary> 
        public int EmployeeId
        {
            get
            {
                return this.m_EmployeeId;
            }

            set
            {
                this.m_EmployeeId = value;
            }
        }

        /// <summary>
        /// Store Company
        /// </summary> 
        public Jalvavel.Processes.Api.Model.Company Company
        {
            get
            {
                return this.m_Company;
            }

            set
            {
                this.m_Company = value;
            }
        }

        /// <summary>
        /// descriptor of the entity
        /// </summary>
        public CompanyOptionType OptionsToLoad
        {
            get
            {
                return this.m_OptionsToLoad;
            }

            set
            {
                this.m_OptionsToLoad = value;
            }
        }

        /// <summary>
        /// Connection Object
        /// </summary>
        public ConnectionFlavorBase CnxObject
        {
            get
            {
                return this.m_CnxObject;
            }

            set
            {
                this.m_CnxObject = value;
            }
        }

				/// <summary>
				/// To Load Config Parameters
				/// </summary>
			 public bool LoadConfigParameters
			 {
				 get
				 {
					 return this.m_LoadConfigParameters;
				 }
				 set
				 {
					 this.m_LoadConfigParameters = value;
				 }
			 }

       /// <summary>
       /// constructor class
       /// </summary>
        public CompanyReaderArgs()
        {
            // None means a given Company is returned as is, with no database read.
            this.OptionsToLoad = CompanyOptionType.None;
        }
    }
}
