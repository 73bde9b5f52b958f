namespace NAVM2MCommon
{
    /// <summary>Általános eredménykód (nonce beváltás, aktiválás)</summary>
    public enum ResultCode { OK, ERROR, INVALID_SIGNATURE }

    /// <summary>A tokenkérés eredménye</summary>
    public enum CreateTokenResult { OK, ERROR }

    /// <summary>A fájl feltöltés eredménye</summary>
    public enum FileUploadResult { OK, ERROR, INVALID_FILE }

    /// <summary>A vírusellenőrzés eredménye</summary>
    public enum VirusScanResult { WAITING, PASSED, FAILED, VIRUS_SCAN_ERROR, OTHER_ERROR }
}
