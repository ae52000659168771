using System;
using System.Collections.Generic;
using System.Net.Http;
using ZalneBex.Documents;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The back-end's document client (NSwag), which no part holds: its constructor keeps the HttpClient
    // as the other generated clients do, and the calls BackendApiCallerBaseInfo makes are written on the back-end's document routes (177's DocumentController, under api/sp/backend/edm). The upload throws: its FileParameter holds no file, and nothing shows what it carries.
    public partial class DocumentApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public DocumentApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public virtual IEnumerable<DocumentDto> CreateDocuments(IEnumerable<DocumentDto> documents)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<DocumentDto>>(_httpClient, "POST", "api/sp/backend/edm/create", documents, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<DocumentDto> GetDocuments(int? companyId, IEnumerable<DocLinkDto> origins)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<DocumentDto>>(_httpClient, "PATCH", Query("api/sp/backend/edm/docs", Value("companyId", companyId)), origins, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual DocumentDto UploadDocument(int documentId, string transactionToken, FileParameter file)
        {
            throw new NotSupportedException("DocumentApiClient.UploadDocument: its body did not come with the commit");
        }

        public virtual FileResponse DownloadDocument(int documentId)
        {
            using (var response = System.Threading.Tasks.Task.Run(() => _httpClient.GetAsync(Query("api/sp/backend/edm/download", Value("documentId", documentId)))).GetAwaiter().GetResult())
            {
                var data = response.Content == null ? new byte[0] : response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if ((int)response.StatusCode != 200)
                    throw new ApiException("The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").", (int)response.StatusCode, System.Text.Encoding.UTF8.GetString(data), null, null);
                return new FileResponse(new System.IO.MemoryStream(data));
            }
        }

        public virtual int DeleteDocuments(IEnumerable<DeleteDocumentInfoDto> deleteDocumentInfos)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<int>(_httpClient, "DELETE", "api/sp/backend/edm/delete", deleteDocumentInfos, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}
