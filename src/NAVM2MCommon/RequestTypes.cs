/*
 * Defines the JSON request models for the M2M calls. Each operation's data class sits under a
 * "requestData" property of its body class. JsonProperty fixes the lower-case wire names
 * regardless of the C# property names.
 */
using Newtonsoft.Json;

namespace NAVM2MCommon
{
    /// <summary>Tokenkérő üzenet adatai</summary>
    public class CreateTokenRequestType
    {
        [JsonProperty("clientId")] public string ClientId { get; set; }
        [JsonProperty("clientSecret")] public string ClientSecret { get; set; }
        [JsonProperty("username")] public string Username { get; set; }
        [JsonProperty("password")] public string Password { get; set; }
    }

    /// <summary>
    /// For example, this serializes as
    /// {"requestData":{"clientId":…,"clientSecret":…,"username":…,"password":…}}, and properties
    /// left unset are written as null by default.
    /// </summary>
    public class CreateTokenRequestBodyType
    {
        [JsonProperty("requestData")] public CreateTokenRequestType RequestData { get; set; }
    }

    /// <summary>Nonce beváltó üzenet adatai</summary>
    public class RedeemNonceRequestType
    {
        [JsonProperty("nonce")] public string Nonce { get; set; }
    }

    public class RedeemNonceRequestBodyType
    {
        [JsonProperty("requestData")] public RedeemNonceRequestType RequestData { get; set; }
    }

    /// <summary>Felhasználó aktiváló üzenet adatai</summary>
    public class ActivateUserRegistrationRequestType
    {
        [JsonProperty("signature")] public string Signature { get; set; }
    }

    public class ActivateUserRegistrationRequestBodyType
    {
        [JsonProperty("requestData")] public ActivateUserRegistrationRequestType RequestData { get; set; }
    }
}
