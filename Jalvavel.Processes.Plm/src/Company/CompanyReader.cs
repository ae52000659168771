/*
 * Reads companies from the database through Company_Factory and maps each row to an API Company
 * model. OnRun stores the run parameters first, because every helper reads the arguments and
 * connection from m_Param. It then picks one lookup from the arguments: by company id, by employee
 * id, or by reloading a supplied company when options are requested. A single company can be
 * completed with configuration parameters from a nested ConfigurationParamsReader before the
 * result list is built, and any error is logged, reported as aborted and rethrown.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using NormeLin.Base.Company;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Ancillary;
using Jalvavel.Processes.Plm.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Company
{
    /// <summary>
    /// Process class to get companies contained in database
    /// </summary>
    internal class CompanyReader : ApplicationProcess<CompanyReaderArgs, CompanyReaderResult>
    {
        // Keep the param form process 
        private RunParam<CompanyReaderArgs, CompanyReaderResult> m_Param;

        /// <summary>
        /// Process Name
        /// </summary>
        public override string Name
        {
            get
            {
                return "Company reader";
            }
        }

        /// <summary>
        /// Process Text
        /// </summary>
        public override string Text
        {
            get
            {
                return "Lecture de la base de données des sociétés";
            }
        }

        /// <summary>
        /// Constructor of class
        /// </summary>
        public CompanyReader()
        {
            this.TradStatus = false;
        }

        /// <summary>
        /// Set initial values before process
        /// </summary>
        private void ResetNbProcessed()
        {
            this.NbProcessed = 0;
        }


        /// <summary>
        /// Return comany row by Id
        /// </summary>
        /// <param name="idc"></param>
        /// <returns></returns>
        private Jalvavel.Processes.Api.Model.Company GetCompanyById(int idc)
        {

            // FillCompanies throws CompanyNotFound for an empty table only when the CompanyId
            // argument is positive; otherwise an empty list comes back and this method returns
            // null.
            var companies = this.FillCompanies(Company_Factory.GetById(idc, this.m_Param.Args.CnxObject));
            // Exactly one company is required. FillCompanies stops after the first row whenever
            // CompanyId is positive, so several rows only come back when a supplied company is
            // reloaded by src.Id with CompanyId at zero, and then null is returned.
            if (companies.Count == 1)
            {
                return companies.First();
            }
            return null;
        }

        private List<Jalvavel.Processes.Api.Model.Company> GetCompanyByEmpId(int empId)
        {

            // Returns every mapped row for the employee, which can be several companies.
            return this.FillCompanies(Company_Factory.GetByEmpId(empId, this.m_Param.Args.CnxObject));
        }

        /// <summary>
        /// Fill a Company objects from Row - DataSet
        /// </summary>
        /// <param name="cmpTbl"></param>
        /// <returns></returns>
        private List<Jalvavel.Processes.Api.Model.Company> FillCompanies(Company_Table cmpTbl)
        {
            // A missing table throws only when a company id was asked for; otherwise an empty
            // list is returned.
            if (cmpTbl == null || cmpTbl.Count <= 0)
            { // Error
                if (this.m_Param.Args.CompanyId > 0)
                {
                    throw new BusinessException(BusinessErrorMessage.CompanyNotFound);
                }
                return new List<Jalvavel.Processes.Api.Model.Company>();
            }

            var retCompanies = new List<Jalvavel.Processes.Api.Model.Company>();

            // Only a non-empty table reaches this loop.
            foreach (var cmpRow in cmpTbl)
            {
                if (cmpRow != null)
                {
                    // The mapper loads the extra data selected by OptionsToLoad, which defaults to
                    // None.
                    var retCompany = Mappers.CompanyRowToCompany(cmpRow, m_Param.Args.OptionsToLoad);

                    // When a company id is requested only the first non-null row is kept, so a
                    // table of three rows yields a list of one.
                    if (this.m_Param.Args.CompanyId > 0)
                    {
                        retCompanies.Add(retCompany);
                        break;
                    }

                    retCompanies.Add(retCompany);
                }
            }

            return retCompanies;
        }


        /// <summary>
        /// Run the process
        /// </summary>
        /// <param name="param">The parameters and yhe datas returned</param>
        protected override void OnRun(RunParam<CompanyReaderArgs, CompanyReaderResult> param)
        {
            if (param.Args == null)
            {
                throw new ArgumentNullException(CommonMesssages.ArgsNull);
            }

            // Stored before any lookup because every helper method reads Args and CnxObject
            // through m_Param.
            this.m_Param = param;

            this.OnLog(LogEventType.Debug, this.Text + @" [COMPUTING ON]");
            this.OnStarted(Traduction.TradWord("Lecture en cours"));

            try
            {
                this.ResetNbProcessed();

                Jalvavel.Processes.Api.Model.Company retCompany = null;
                List<Jalvavel.Processes.Api.Model.Company> retCompanies = null;

                var src = this.m_Param.Args.Company;
                // A supplied company is returned as it stands unless one of the branches below
                // replaces it.
                retCompany = src;

                // Branch order sets precedence: a company id is used only when no company object
                // is given, an employee id comes next, and a given company is reloaded by its own
                // Id only when OptionsToLoad is not None. Example: Company set, CompanyId 5,
                // EmployeeId 0, options None gives the supplied object unchanged.
                if (src == null && this.m_Param.Args.CompanyId > 0)
                {
                        retCompany = this.GetCompanyById(this.m_Param.Args.CompanyId);
                }
                else if (this.m_Param.Args.EmployeeId > 0)
                {
                    // In this branch retCompany may still hold src, but the list takes priority
                    // below and retCompany is then ignored.
                    retCompanies = this.GetCompanyByEmpId(this.m_Param.Args.EmployeeId);
                }
                else if (src != null && (this.m_Param.Args.OptionsToLoad != CompanyOptionType.None))
                {
                    retCompany = this.GetCompanyById(src.Id);
                }

                // When nothing was found and no list was built, Result is left as it was, so it
                // can stay null.
                if (retCompany != null || retCompanies != null)
                {
                    // A Result already present on the parameters is neither replaced nor filled.
                    if (this.m_Param.Result == null)
                    {
                        this.m_Param.Result = new CompanyReaderResult();

                        if (retCompanies != null)
                        {
                            this.m_Param.Result.Companies = retCompanies;
                        }
                        else
                        {
                          // CONFIG PARAMETERS
                          if (this.m_Param.Args.LoadConfigParameters)
                          {
                                  // The nested reader is disposed by the using block once its run
                                  // returns.
                                  using (var cfgPrmReader = new ConfigurationParamsReader())
                                  {
                                      var cfgPrmArgs = new ConfigurationParamsReaderArgs();
                                      ConfigurationParamsReaderResult cfgPrmResult;

                                      // retCompany cannot be null here: this path is reached only
                                      // when retCompanies is null, and the check above then
                                      // requires retCompany.
                                      cfgPrmArgs.CompanyId = retCompany.Id;
                                      cfgPrmArgs.CnxObject = this.m_Param.Args.CnxObject;

                                      cfgPrmResult = cfgPrmReader.Run(cfgPrmArgs);
                                      // With no nested result, Parameters keeps whatever value the
                                      // company already had.
                                      if (cfgPrmResult != null)
                                      {
                                          retCompany.Parameters = cfgPrmResult.ConfigParams.Company;
                                      }
                                  }
                          }
                          // The single company is wrapped in a one-element list so both paths
                          // expose the same Companies property.
                          this.m_Param.Result.Companies = new List<Jalvavel.Processes.Api.Model.Company> { retCompany };
                        }
                        
                    }
                }

                // FINISH
                this.OnLog(LogEventType.Debug, this.Text + @" [COMPUTING OFF]");
                this.OnCompleted(Traduction.TradWord("Fin du traitement"));

            }
            catch (Exception ex)
            {
                this.OnLog(ex, "Error in " + this.Text);
                this.OnAborted(ex);
                // Rethrown after logging and OnAborted so the caller still receives the original
                // exception.
                throw;
            }
        }
    }
}
