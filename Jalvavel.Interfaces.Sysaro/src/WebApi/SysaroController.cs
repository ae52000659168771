/*
 * Serves a GET action that reports status data as indented JSON for every company whose name
 * matches a pattern. CompanyList resolves the companies, then one StatusDataBuilder per company
 * fills a StatusData entry. While each entry is built, the shared CurrentCompany.ID is switched to
 * that company and restored afterwards. A failure for one company becomes an error entry in the
 * list instead of aborting the request.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Company;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Web.Http;
using Swashbuckle.Swagger.Annotations;
using ValvoNia.Cad.Graphics;

namespace Jalvavel.Interfaces.Sysaro.WebApi
{
    [Obfuscation(Exclude = true, Feature = "renaming")]
    public class SysaroController : ApiController
    {
        public SysaroController()
        {
            EyeshotHelper.UnlockLicense();
        }

        [HttpGet]
        [SwaggerOperation("ExportStatus", Tags = new[] { "Jalvavel.Interfaces.Sysaro" })]
        [SwaggerConsumes("application/json")]
        public HttpResponseMessage ExportStatus(string cpyNam,string project, string status = null)
        {
            string jsonString = null;

            List<StatusData> bradavan = null;
            CompanyList cpyList = null;

            cpyList = new CompanyList();
            if (cpyList.BuildList(cpyNam))
            {
                bradavan = new List<StatusData>();

                foreach (var dt in cpyList.CompanyListElements)
                {
                    using (var statusData = new StatusDataBuilder())
                    {
                        // The builder must run under the target company's ID. The previous value
                        // is restored in finally so that a build which throws never leaves the
                        // shared context switched.
                        int tempCpyId = CurrentCompany.ID;
                        if (statusData.SetInitialInfo(dt, project, status))
                        {
                            CurrentCompany.ID = statusData.CpyId;
                            try
                            {
                                statusData.BuildRetValBase();
                            }
                            catch (Exception ex)
                            {
                                // A failing company yields an error entry, and the loop goes on
                                // with the remaining companies.
                                statusData.BuildErrorRetVal(ex.Message);
                            }
                            finally
                            {
                                CurrentCompany.ID = tempCpyId;
                            }
                            bradavan.Add(statusData.RetVal);
                        }
                        else
                        {
                            // Rejected initial info still adds one entry, carrying the
                            // wrong_project message.
                            statusData.BuildErrorRetVal(Settings.Default.wrong_project);
                            bradavan.Add(statusData.RetVal);
                        }
                    }
                }
            }

            // When BuildList finds no company, bradavan stays null and the body is the JSON
            // literal null.
            jsonString = JsonConvert.SerializeObject(bradavan, Formatting.Indented);

            var response = new HttpResponseMessage
            {
                Content = new StringContent(jsonString)
            };

            return response;
        }

    }
}
