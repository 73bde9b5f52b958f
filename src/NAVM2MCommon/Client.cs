/*
 * Sends JSON requests to the M2M REST service over a shared HttpClient and turns the JSON replies
 * into typed response objects. ClientBase builds each request from BaseUrl plus a relative path,
 * attaches header name/value pairs and a JSON Accept header, and throws on a non-success status.
 * Client maps each operation to a path. It posts JSON bodies, except AddFileAsync, which posts raw
 * bytes, and GetFileStatusAsync, which uses GET.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace NAVM2MCommon
{
    /// <summary>
    /// A NAV M2M REST kliensek közös alapja: JSON kérés a közös HttpClient-en, a messageId/correlationId
    /// (és egyéb) fejlécekkel. Nem sikeres HTTP státusz esetén kivételt dob, ahogy a generált kliens.
    /// A szolgáltatás címe az NAVM2MBaseUrl beállításból jön.
    /// </summary>
    public abstract class ClientBase
    {
        /// <summary>
        /// The caller supplies this client and it is not disposed here, so one instance can serve
        /// several clients.
        /// </summary>
        private readonly HttpClient _httpClient;

        public string BaseUrl { get; set; }

        protected ClientBase(HttpClient httpClient)
        {
            _httpClient = httpClient;
            // Read once at construction; assigning BaseUrl later redirects the requests that
            // follow.
            BaseUrl = DRANOVIA.Properties.Settings.Default.NAVM2MBaseUrl;
        }

        protected async Task<T> SendAsync<T>(HttpMethod method, string path, HttpContent content, params string[] headers)
        {
            // Trailing slashes are trimmed so exactly one slash separates base and path; for
            // example, "base/" plus "createToken" gives "base/createToken".
            using (var request = new HttpRequestMessage(method, BaseUrl.TrimEnd('/') + "/" + path))
            {
                request.Content = content;
                // headers holds name/value pairs; with five entries the loop stops at i = 4, and
                // the unpaired last name is ignored.
                for (int i = 0; i + 1 < headers.Length; i += 2)
                    request.Headers.TryAddWithoutValidation(headers[i], headers[i + 1]);
                request.Headers.Accept.ParseAdd("application/json");

                // ConfigureAwait(false) keeps continuations off the UI context, so a caller that
                // blocks on the task from the UI thread does not deadlock.
                using (var response = await _httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    // The body is read before the status check so that the server's error text
                    // ends up in the exception message.
                    var text = response.Content == null ? "" : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException("HTTP " + (int)response.StatusCode + " " + response.ReasonPhrase + ": " + text);
                    return JsonConvert.DeserializeObject<T>(text);
                }
            }
        }

        protected Task<T> PostJsonAsync<T>(string path, object body, string messageId, string correlationId)
        {
            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            return SendAsync<T>(HttpMethod.Post, path, content, "messageId", messageId, "correlationId", correlationId);
        }
    }

    /// <summary>NAV M2M közös szolgáltatások (token, nonce, aktiválás, fájltároló)</summary>
    public class Client : ClientBase
    {
        public Client(HttpClient httpClient) : base(httpClient) { }

        public Task<CreateTokenResponseType> CreateTokenAsync(CreateTokenRequestBodyType body, string messageId, string correlationId)
            => PostJsonAsync<CreateTokenResponseType>("createToken", body, messageId, correlationId);

        public Task<RedeemNonceResponseType> RedeemNonceAsync(RedeemNonceRequestBodyType body, string messageId, string correlationId)
            => PostJsonAsync<RedeemNonceResponseType>("redeemNonce", body, messageId, correlationId);

        public Task<ActivateUserRegistrationResponseType> ActivateUserRegistrationAsync(ActivateUserRegistrationRequestBodyType body, string messageId, string correlationId)
            => PostJsonAsync<ActivateUserRegistrationResponseType>("activateUserRegistration", body, messageId, correlationId);

        /// <summary>A fájl nyers tartalma a törzsben, a hash és az aláírás fejlécben megy.</summary>
        public Task<AddFileResponseType> AddFileAsync(byte[] body, string correlationId, string messageId, string fileHash, string signature)
        {
            // The parameter order here is correlationId then messageId, the reverse of the JSON
            // methods; the header names, not the positions, decide what is sent.
            var content = new ByteArrayContent(body);
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
            return SendAsync<AddFileResponseType>(HttpMethod.Post, "addFile", content,
                "messageId", messageId, "correlationId", correlationId, "fileHash", fileHash, "signature", signature);
        }

        /// <summary>
        /// fileId is escaped so characters such as '/' or '?' stay inside one path segment; a null
        /// fileId makes EscapeDataString throw.
        /// </summary>
        public Task<GetFileStatusResponseType> GetFileStatusAsync(string correlationId, string messageId, string fileId)
            => SendAsync<GetFileStatusResponseType>(HttpMethod.Get, "getFileStatus/" + System.Uri.EscapeDataString(fileId), null,
                "messageId", messageId, "correlationId", correlationId);
    }
}
