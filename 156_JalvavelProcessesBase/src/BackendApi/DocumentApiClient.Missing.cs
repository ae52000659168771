using System;
using System.Collections.Generic;
using System.Net.Http;
using ZalneBex.Documents;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The back-end's document client (NSwag), which no part holds: its constructor keeps the HttpClient
    // as the other generated clients do, and the calls BackendApiCallerBaseInfo makes throw.
    public partial class DocumentApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public DocumentApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public virtual IEnumerable<DocumentDto> CreateDocuments(IEnumerable<DocumentDto> documents)
        {
            throw new NotSupportedException("DocumentApiClient.CreateDocuments: its body did not come with the commit");
        }

        public virtual IEnumerable<DocumentDto> GetDocuments(int? companyId, IEnumerable<DocLinkDto> origins)
        {
            throw new NotSupportedException("DocumentApiClient.GetDocuments: its body did not come with the commit");
        }

        public virtual DocumentDto UploadDocument(int documentId, string transactionToken, FileParameter file)
        {
            throw new NotSupportedException("DocumentApiClient.UploadDocument: its body did not come with the commit");
        }

        public virtual FileResponse DownloadDocument(int documentId)
        {
            throw new NotSupportedException("DocumentApiClient.DownloadDocument: its body did not come with the commit");
        }

        public virtual int DeleteDocuments(IEnumerable<DeleteDocumentInfoDto> deleteDocumentInfos)
        {
            throw new NotSupportedException("DocumentApiClient.DeleteDocuments: its body did not come with the commit");
        }
    }
}
