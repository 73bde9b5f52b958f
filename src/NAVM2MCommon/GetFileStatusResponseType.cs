using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace NAVM2MCommon
{
    /// <summary>Fájl státus lekérdezés válasz üzenet</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class GetFileStatusResponseType : BaseResponseType
    {
        /// <summary>A visszatartási idő dátuma és időpontja.  Formátum: YYYY-MM-DDThh:mm:ss(+|-)hh:mm </summary>
        [JsonProperty("retentionTime", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset RetentionTime { get; set; }

        /// <summary>
        ///  A vírusellenőrzés eredménye, amely a következő lehet:
        ///  WAITING: a fájl státusza várakozik a vírusellenőrzésre,
        ///  PASSED: a fájl vírusellenőrzése sikeres volt,
        ///  FAILED: a fájl vírusellenőrzése sikertelen volt (vírust tartalmaz),
        ///  VIRUS_SCAN_ERROR: a fájl vírusellenőrzése sikertelen volt (például dekomprimálási hiba), a fájl nem tartalmaz vírust. 
        /// </summary>
        [JsonProperty("resultCode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public VirusScanResult ResultCode { get; set; }
    }
}
