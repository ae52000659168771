/*
 * Declares an HTTP caller built in steps. CreateBaseData returns an int id for host, port, URL and
 * optional credentials. CreateEntryPointCaller turns that id into an entry point id that HttpGet
 * and HttpPost use. Each id is released by its own Dispose method.
 */
using ZalneBex.Base;
using ZalneBex.Enums.EntryPointCaller;
namespace Jalvavel.Logic.Services.Base
{
    public interface IEntryPointCallerService
    {
        int CreateBaseData(string pcName, int pcPort, string urlName, bool useHttps = false, string userName = null, string pwd = null);
        void DisposeBaseData(int baseId);

        int CreateEntryPointCaller(int baseId, bool ignoreUriInValidation = false, AuthMethod aMethod = AuthMethod.None);
        string HttpGet(int entryPointId, string strAdditionalParameter = null);
        string HttpPost(int entryPointId, string strAdditionalParameter = null, string strBody = null,MediaType mediaType=MediaType.Json);
        void DisposeEntryPointCaller(int entryPointId);
        /// <summary>
        /// The latest exception, status code and response are read after a call rather than
        /// returned by it, and the status validity comes back as a short.
        /// </summary>
        string GetLatestException();
        int GetLastStatusCode();
        short GetIfLastStatusCodeIsValid();
        string GetLastResponse();
        EntryPointCallerResultDataDto GetEntryPointCallerResultData(int entryPointId);
    }
}
