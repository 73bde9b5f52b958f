/*
 * Shapes of the service's JSON responses, read with Newtonsoft.Json: every response may carry a
 * resultMessage, the token response adds an accessToken, and the nonce-redemption and
 * user-activation responses add a resultCode that is parsed by name into ResultCode.
 */
using Newtonsoft.Json;

namespace NAVM2MCommon
{
    /// <summary>Minden válasz közös része</summary>
    public class BaseResponseType
    {
        [JsonProperty("resultMessage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ResultMessage { get; set; }
    }

    /// <summary>Tokent visszaadó válasz</summary>
    public class TokenBaseResponseType : BaseResponseType
    {
        [JsonProperty("accessToken", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccessToken { get; set; }
    }

    /// <summary>Nonce beváltás válasz üzenet</summary>
    public class RedeemNonceResponseType : BaseResponseType
    {
        /// <summary>Az aláírókulcs második része. Ha a resultCode not OK, akkor nem töltődik ki.</summary>
        [JsonProperty("signatureKeySecondPart", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SignatureKeySecondPart { get; set; }

        /// <summary>
        /// DisallowNull throws on an explicit null resultCode, yet a missing one passes and leaves
        /// the enum at its default value; a name the enum lacks makes StringEnumConverter throw.
        /// </summary>
        [JsonProperty("resultCode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ResultCode ResultCode { get; set; }
    }

    /// <summary>Felhasználó aktiválás válasz üzenet</summary>
    public class ActivateUserRegistrationResponseType : BaseResponseType
    {
        [JsonProperty("resultCode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ResultCode ResultCode { get; set; }
    }
}
