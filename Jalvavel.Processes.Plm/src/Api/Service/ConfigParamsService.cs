/*
 * Reads configuration parameters through a ConfigurationParamsReader that is disposed after each
 * call. It returns either the general block or one company's block, and returns null when the
 * reader's run yields null.
 */
using static ValvoNia.Base.ConfigurationParams;
using Jalvavel.Processes.Plm.Configuration;

namespace Jalvavel.Processes.Plm.Api.Service
{
    public class ConfigParamsService
    {
        /// <summary>
        /// Only LoadGeneralParams is requested, so the General part of the result is the one
        /// returned.
        /// </summary>
        public GeneralParam GetGeneralParameters()
        {
            using (var init = new ConfigurationParamsReader())
            {
                var args = new ConfigurationParamsReaderArgs
                {
                    LoadGeneralParams = true
                };
                var result = init.Run(args);

                if (result == null)
                {
                    return null;
                }

                return result.ConfigParams.General;
            }
        }

        /// <summary>
        /// Unlike CompanyService, cpyId is not range-checked here. Only CompanyId is set, and
        /// general parameters are not requested.
        /// </summary>
        public CompanyParam GetCompanyParameters(int cpyId)
        {
            using (var init = new ConfigurationParamsReader())
            {
                var args = new ConfigurationParamsReaderArgs()
                {
                    CompanyId = cpyId
                };

                var result = init.Run(args);

                if (result == null)
                {
                    return null;
                }

                return result.ConfigParams.Company;
            }
        }
    }
}
