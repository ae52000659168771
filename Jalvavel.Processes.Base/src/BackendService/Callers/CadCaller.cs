/*
 * Sends an IFC file stream with JSON options to a backend conversion endpoint and then polls that
 * conversion's status by guid. Both methods log in, open an HTTP client with the access token,
 * wrap their input in a query DTO and call InterfaceClient. Each repeats the call once if the
 * first reply is Unauthorized and a new login succeeds. Reply fields are copied into a freshly
 * created DTO, so a failed login or a reply other than OK or Accepted gives back an unfilled DTO
 * rather than null. The guid returned by the first method is the input the status method expects.
 */
using System;
using System.IO;
using System.Net;
using ZalneBex.Cad.Interface.Ifc;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Base.BackendService.Clients.Cad;

namespace Jalvavel.Processes.Base.BackendService.Callers
{
    internal class CadCaller : BackendServiceCallerBase
    {

        #region constructor

        public CadCaller(IContext context) : base(context) { }

        #endregion

        /// <summary>
        /// The returned DTO gets its guid only when login succeeds and the reply is OK or Accepted
        /// with content; otherwise guid keeps its default value.
        /// </summary>
        public ConvertIfcToCam3DWorkUnitResponseDto ConvertIfcToCam3DWorkUnit(Stream fileStream, string optionJson)
        {
            ConvertIfcToCam3DWorkUnitQueryDto cadQueryDto = default;
            BackendServiceResponse<ConvertIfcToCam3DWorkUnitResponseDto> resp = default;
            var output = new ConvertIfcToCam3DWorkUnitResponseDto();
            var token = LogIn();

            if (token.success)
            {

                using (var http = GetHttpClient(token.accessToken))
                {

                    InterfaceClient client = new(http);

                    cadQueryDto = new ConvertIfcToCam3DWorkUnitQueryDto();
                    cadQueryDto.File = fileStream;
                    cadQueryDto.Options = optionJson;

                    resp = client.ConvertIfcToCam3DWorkUnit(cadQueryDto);

                    // There is at most one retry, made only when the first reply is Unauthorized
                    // and a fresh login succeeds; the retry goes through the same client instance.
                    if (resp.StatusCode == HttpStatusCode.Unauthorized && LogIn().success)
                    {
                        resp = client.ConvertIfcToCam3DWorkUnit(cadQueryDto);
                    }

                    // OK and Accepted are both treated as a reply whose content can be read; any
                    // other status leaves the output unfilled.
                    if (resp.StatusCode == HttpStatusCode.OK || resp.StatusCode == HttpStatusCode.Accepted)
                    {
                        if (resp != null)
                        {
                            if (resp.Content != null)
                            {
                                output.guid = resp.Content.guid;
                            }
                        }
                    }
                }
            }

            return output;
        }



        /// <summary>
        /// Polls a conversion started by ConvertIfcToCam3DWorkUnit; pass the guid that method
        /// returned.
        /// </summary>
        public ConvertIfcToCam3DWorkUnitStatusResponseDto ConvertIfcToCam3DWorkUnitStatus(Guid guid)
        {
            ConvertIfcToCam3DWorkUnitStatusQueryDto cadQueryDto = default;
            BackendServiceResponse<ConvertIfcToCam3DWorkUnitStatusResponseDto> resp = default;
            var output = new ConvertIfcToCam3DWorkUnitStatusResponseDto();
            var token = LogIn();

            if (token.success)
            {

                using (var http = GetHttpClient(token.accessToken))
                {

                    InterfaceClient client = new(http);

                    cadQueryDto = new ConvertIfcToCam3DWorkUnitStatusQueryDto();
                    cadQueryDto.guid = guid;

                    resp = client.ConvertIfcToCam3DWorkUnitStatus(cadQueryDto);

                    if (resp.StatusCode == HttpStatusCode.Unauthorized && LogIn().success)
                    {
                        resp = client.ConvertIfcToCam3DWorkUnitStatus(cadQueryDto);
                    }

                    if (resp.StatusCode == HttpStatusCode.OK || resp.StatusCode == HttpStatusCode.Accepted)
                    {
                        if (resp != null)
                        {
                            if (resp.Content != null)
                            {
                                // The status and progress fields are copied for any readable
                                // reply.
                                output.status = resp.Content.status;
                                output.percentProgress = resp.Content.percentProgress;
                                output.progressEnabled = resp.Content.progressEnabled;

                                // The result is filled only when IsSuccess is true; otherwise it
                                // keeps whatever the new DTO holds by default, so callers should
                                // check it before reading cam3D or logs.
                                if (resp.IsSuccess)
                                {
                                    output.result = new ConvertIfcToCam3DWorkUnitResultDto();
                                    output.result.cam3D = resp.Content.result.cam3D;
                                    output.result.logs = resp.Content.result.logs;
                                }
                            }
                        }
                    }
                }
            }

            return output;
        }

    }
}
