using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace NAVM2MCommon
{
    /// <summary>Fájl feltöltés válasz üzenet</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class AddFileResponseType : BaseResponseType
    {
        /// <summary>
        ///  A web felülettel és a REST szolgáltatással kezelt fájlok azonosítására szolgáló adat.
        ///  Ha a Result_code not OK, akkor nincs fileId paraméter
        /// </summary>
        [JsonProperty("fileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileId { get; set; }

        /// <summary>A fájl feltöltés eredménye. Az eredmény lehetséges értékei: OK, ERROR, INVALID_FILE</summary>
        [JsonProperty("result_code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FileUploadResult Result_code { get; set; }
    }
}
