/*
 * Data contracts of the document service. Request bodies wrap their payload in a requestData
 * member, and responses extend the common response with an optional documentStatus and a
 * resultCode whose enum is specific to the operation. Enums travel as their member names through
 * StringEnumConverter, so a member's name is its text in the JSON, and renaming a member stops it
 * from matching.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace NAVM2MDocument
{
    /// <summary>A bizonylat státusza</summary>
    public enum DocumentStatus
    {
        UNDER_PREVALIDATION, PREVALIDATION_ERROR, UNDER_VALIDATION, VALIDATION_ERROR,
        VALIDATED, UNDER_SUBMIT, SUBMIT_ERROR, SUBMITTED
    }

    public enum CreateDocumentResult
    {
        OK, UNKNOWN_FILE_ID, FILE_ID_ALREADY_USED, UNSUCCESSFUL_VALIDATION, FILE_CONTAINS_VIRUS, OTHER_ERROR,
        INVALID_SIGNATURE, INVALID_SENDER, INVALID_TAXPAYER, SENDER_HAS_NO_RIGHT, INVALID_DOCUMENT_TYPE, INVALID_DOCUMENT_VERSION
    }

    public enum GetDocumentResult { OK, UNKNOWN_FILE_ID }

    public enum UpdateDocumentResult
    {
        OK, UNKNOWN_FILE_ID, STATUS_CHANGE_NOT_ENABLED, SUBMIT_ERROR, TOO_BIG_KR_FILE, OTHER_ERROR,
        INVALID_SIGNATURE, INVALID_SENDER, INVALID_TAXPAYER, SENDER_HAS_NO_RIGHT, INVALID_DOCUMENT_TYPE, INVALID_DOCUMENT_VERSION
    }

    /// <summary>Bizonylat létrehozó üzenet adatai</summary>
    public class CreateDocumentRequestType
    {
        [JsonProperty("documentFileId")] public string DocumentFileId { get; set; }
        [JsonProperty("signature")] public string Signature { get; set; }
    }

    public class CreateDocumentRequestBodyType
    {
        /// <summary>
        /// Serializes as {"requestData": {"documentFileId": ..., "signature": ...}}.
        /// </summary>
        [JsonProperty("requestData")] public CreateDocumentRequestType RequestData { get; set; }
    }

    /// <summary>Bizonylat módosító (státuszváltó) üzenet adatai</summary>
    public class UpdateDocumentRequestType
    {
        [JsonProperty("documentFileId")] public string DocumentFileId { get; set; }
        [JsonProperty("signature")] public string Signature { get; set; }
        /// <summary>
        /// Without the converter Json.NET would write this status as a number, e.g. 5 for
        /// UNDER_SUBMIT.
        /// </summary>
        [JsonProperty("documentStatus"), JsonConverter(typeof(StringEnumConverter))] public DocumentStatus DocumentStatus { get; set; }
    }

    public class UpdateDocumentRequestBodyType
    {
        [JsonProperty("requestData")] public UpdateDocumentRequestType RequestData { get; set; }
    }

    /// <summary>A bizonylat válaszok közös része: státusz, ha van bizonylat</summary>
    public class DocumentResponseType : NAVM2MCommon.BaseResponseType
    {
        /// <summary>
        /// Nullable, so a response without documentStatus gives null rather than 0, which would
        /// read as UNDER_PREVALIDATION; an explicit JSON null is skipped the same way.
        /// </summary>
        [JsonProperty("documentStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public DocumentStatus? DocumentStatus { get; set; }
    }

    public class CreateDocumentResponseType : DocumentResponseType
    {
        /// <summary>
        /// A resultCode name that is missing from this operation's enum makes deserialization
        /// throw, e.g. STATUS_CHANGE_NOT_ENABLED here; a missing resultCode leaves OK, the first
        /// member.
        /// </summary>
        [JsonProperty("resultCode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public CreateDocumentResult ResultCode { get; set; }
    }

    public class GetDocumentResponseType : DocumentResponseType
    {
        /// <summary>
        /// Only OK and UNKNOWN_FILE_ID are accepted; any other code, such as OTHER_ERROR, makes
        /// deserialization fail.
        /// </summary>
        [JsonProperty("resultCode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public GetDocumentResult ResultCode { get; set; }
    }

    public class UpdateDocumentResponseType : DocumentResponseType
    {
        /// <summary>Érkeztetési szám, sikeres beküldéskor</summary>
        [JsonProperty("arrivalNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ArrivalNumber { get; set; }

        [JsonProperty("resultCode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public UpdateDocumentResult ResultCode { get; set; }
    }
}
