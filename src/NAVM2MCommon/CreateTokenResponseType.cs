using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace NAVM2MCommon
{
    /// <summary>Tokenkérő válasz üzenet</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class CreateTokenResponseType : TokenBaseResponseType
    {
        /// <summary>
        ///  A lejárati dátum epoch-ban, ezred másodpercben.
        ///  Ha a result_code not OK, akkor nem töltodik ki.
        /// </summary>
        [JsonProperty("expires", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? Expires { get; set; }

        /// <summary>A tokenkérés eredménye. Az eredmény lehetséges értékei: OK, ERROR</summary>
        [JsonProperty("resultCode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public CreateTokenResult ResultCode { get; set; }
    }
}
