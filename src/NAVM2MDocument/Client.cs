/*
 * Calls the three document operations through ClientBase: create and update POST their JSON body
 * under an operation name, and get sends a GET with the file id as the last path segment, plus the
 * message and correlation ids as name/value pairs.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace NAVM2MDocument
{
    /// <summary>NAV M2M bizonylat szolgáltatások (létrehozás, lekérdezés, státuszváltás)</summary>
    public class Client : NAVM2MCommon.ClientBase
    {
        public Client(HttpClient httpClient) : base(httpClient) { }

        public Task<CreateDocumentResponseType> CreateDocumentAsync(CreateDocumentRequestBodyType body, string messageId, string correlationId)
            => PostJsonAsync<CreateDocumentResponseType>("createDocument", body, messageId, correlationId);

        /// <summary>
        /// EscapeDataString keeps the id to one path segment, e.g. a/b is sent as a%2Fb.
        /// </summary>
        public Task<GetDocumentResponseType> GetDocumentAsync(string messageId, string correlationId, string fileId)
            => SendAsync<GetDocumentResponseType>(HttpMethod.Get, "getDocument/" + System.Uri.EscapeDataString(fileId), null,
                "messageId", messageId, "correlationId", correlationId);

        public Task<UpdateDocumentResponseType> UpdateDocumentAsync(UpdateDocumentRequestBodyType body, string messageId, string correlationId)
            => PostJsonAsync<UpdateDocumentResponseType>("updateDocument", body, messageId, correlationId);
    }
}
