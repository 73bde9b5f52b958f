/*
 * Drives a synchronous client for a document-submission REST service. It signs in with a token,
 * then either activates a user by redeeming a nonce, or uploads a file, waits for its virus scan,
 * registers it as a document, waits for validation and submits it. Every step writes into one
 * shared NAVM2MStatusz, which the public entry points return, so later steps read the fields
 * earlier steps left there. One HttpClient backs both generated clients, so the bearer header set
 * by createToken, which each entry point calls first, authorizes every later request. All requests
 * of one manager share a correlation ID, each gets a fresh message ID, and every async call is
 * blocked on with Wait.
 */
using DRANOVIA;
using System;
using System.IO;
using System.Management;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using log4net;

namespace NAVM2MCmd
{
    class NAVM2MManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Single status object reused by every call on this manager. Only result is reset at the
        /// start of the entry points; fileID, the statuses and errorMessage are overwritten step by
        /// step, so a second call on the same instance can still see values from an earlier one.
        /// </summary>
        NAVM2MStatusz state;
        /// <summary>
        /// Shared by both service clients. createToken sets its default Authorization header, which
        /// is why both clients are built on this one instance.
        /// </summary>
        System.Net.Http.HttpClient httpClient;
        NAVM2MCommon.Client clientCommon;
        NAVM2MDocument.Client clientDocument;

        /// <summary>
        /// Created once per manager and sent with every request. All calls of one instance,
        /// including a later ContinueFileUpload on it, are therefore grouped under one ID.
        /// </summary>
        private string correlationID;

        /// <summary>
        /// Client credentials sent in every token request alongside the user's name and password;
        /// the constructor replaces both in test mode.
        /// </summary>
        public string _CLIENTID = "YOUR_CLIENT_ID";
        public string _CLIENTSECRET = "YOUR_CLIENT_SECRET";

        public NAVM2MManager()
        {
            httpClient = new HttpClient();
            clientCommon = new NAVM2MCommon.Client(httpClient);
            clientDocument = new NAVM2MDocument.Client(httpClient);

            // In test mode both clients are pointed at the development endpoint and the test
            // credentials are used; otherwise BaseUrl is not touched here.
            if (DRANOVIA.Program.TestMod)
            {
                clientCommon.BaseUrl = "https://m2m-dev.nav.gov.hu/rest-api/1.1/";
                clientDocument.BaseUrl = "https://m2m-dev.nav.gov.hu/rest-api/1.1/";

                _CLIENTID = "YOUR_TEST_CLIENT_ID";
                _CLIENTSECRET = "YOUR_TEST_CLIENT_SECRET";
            }

            correlationID = Guid.NewGuid().ToString();



            state = new NAVM2MStatusz();
            // A null scan result means no status has been fetched yet. FinishingFileUpload moves
            // on to the document steps only after a poll sets it to PASSED.
            state.virusScanResult = null;
        }

        /// <summary>
        /// Activates a user in three chained steps, each run only if the previous one succeeded. It
        /// gets a token, redeems the nonce for the second part of the signature key, then signs the
        /// activation with the first part and the second part concatenated. For example, first part
        /// "AB" and redeemed part "CD" give the key "ABCD". The returned state carries result, the
        /// second key part and any error text.
        /// </summary>
        public NAVM2MStatusz Activation(string userName, string password, string nonce, string signatureKey1Part)
        {
            using (new HourGlass())
            {
                state.result = false;

                try
                {
                    if (createToken(userName, password))
                    {
                        state.signatureKey2Part = RedeemNonce(nonce);
                        if (state.signatureKey2Part != null)
                        {
                            state.result = ActivateUserRegistration(signatureKey1Part + state.signatureKey2Part);
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Hiba az aktiválás közben:", ex);
                    state.result = false;
                    // Task.Wait throws AggregateException, so the inner exception's message is
                    // appended to the wrapper's. An errorMessage already set by the failing step
                    // is kept as the more specific one.
                    if (state.errorMessage == null || state.errorMessage == "")
                        state.errorMessage = ex.Message + " " + ex.InnerException?.Message;

                }
            }
            return state;
        }

        /// <summary>
        /// Returns null, not a state, when the user name, password or key is null; fullPath is not
        /// checked here. A missing or unreadable file surfaces as an AddFile error with a null
        /// fileID. After upload, FinishingFileUpload drives scan, registration, validation and
        /// submission.
        /// </summary>
        public NAVM2MStatusz FileUpload(string userName, string password, string signatureKey, string fullPath, int timeoutSec = 10, int testPoint = 0) // 10 sec várakozás alapból
        {
            if (userName == null || password == null || signatureKey == null) return null;
            state.result = false;
            using (new HourGlass()) // időigényes
            {
                try
                {
                    if (createToken(userName, password))
                    {
                        // Stored before the upload, so the returned state names the file even when
                        // the upload fails.
                        state.fullPath = fullPath;
                        state.fileID = AddFile(signatureKey, fullPath);

                        // Test-mode stop right after the upload. The state keeps the fileID, so
                        // ContinueFileUpload can resume from it.
                        if (DRANOVIA.Program.TestMod && testPoint == 1) return state;

                        if (state.fileID != null)
                            state.result = FinishingFileUpload(signatureKey, state.fileID, timeoutSec, testPoint);
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Hiba az állomány feltöltése közben:", ex);
                    state.result = false;
                    if (state.errorMessage == null || state.errorMessage == "")
                        state.errorMessage = ex.Message + " " + ex.InnerException?.Message;
                }
            }
            return state;
        }

        /// <summary>
        /// Resumes an upload whose file ID is already known, such as state.fileID from an earlier
        /// call, and skips AddFile. It still gets a fresh token first.
        /// </summary>
        public NAVM2MStatusz ContinueFileUpload(string userName, string password, string signatureKey, string fileID, int timeoutSec = 10) // 10 sec várakozás alapból
        {
            if (userName == null || password == null || signatureKey == null) return null;
            using (new HourGlass()) // időigényes
            {
                state.result = false;
                try
                {
                    if (createToken(userName, password))
                    {
                        state.result = FinishingFileUpload(signatureKey, fileID, timeoutSec);
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Hiba az állomány feltöltése közben:", ex);
                    state.result = false;
                    if (state.errorMessage == null || state.errorMessage == "")
                        state.errorMessage = ex.Message + " " + ex.InnerException?.Message;
                }
            }
            return state;
        }

        /// <summary>
        /// Runs the post-upload pipeline and returns true only when the document ends SUBMITTED.
        /// Each of the two waits runs timeoutSec / 2 rounds with a one-second sleep. With integer
        /// division, timeoutSec 10 gives 5 rounds and timeoutSec 1 gives none; with none, the scan
        /// status is not fetched here and stays as before. Asking GetDocument first means a rerun
        /// on the same file ID continues from the document's current status.
        /// </summary>
        private bool FinishingFileUpload(string signatureKey, string uploadedFileID, int timeoutSec, int testPoint = 0)
        {
            try
            {
                // Recorded here so the state names the file even when called from
                // ContinueFileUpload.
                state.fileID = uploadedFileID;
                for (int i = 0; i < timeoutSec / 2; i++)
                {
                    // GetFileStatus updates state.virusScanResult. An exception inside it sets
                    // OTHER_ERROR, which also ends this loop, because only WAITING keeps polling.
                    GetFileStatus(uploadedFileID);

                    // A bizonylat letétbe helyezett, víruskeresésre vár
                    if (state.virusScanResult != NAVM2MCommon.VirusScanResult.WAITING) break;
                    Thread.Sleep(1000);

                }

                // Only a PASSED scan leads on. WAITING after the last round, a failed scan or a
                // null status fall through to return false, and virusScanResult stays in the state
                // for the caller.
                if (state.virusScanResult == NAVM2MCommon.VirusScanResult.PASSED)
                {
                    // Nyilvántartási azonosítás
                    GetDocument(uploadedFileID);

                    // GetDocument sets result true only when a document already exists for this
                    // file ID, as on a resumed upload. UNKNOWN_FILE_ID or an error leave it false,
                    // and only then is the document created. CreateDocument counts
                    // FILE_ID_ALREADY_USED as success and sets the status to VALIDATED.
                    if (!state.result)
                    {
                        CreateDocument(signatureKey, uploadedFileID);
                    }

                    // Test points 2, 3 and 4 stop the flow after creation, before the validation
                    // wait and after the update. Each sets an in-progress status and returns
                    // false, so the caller sees an unfinished upload.
                    if (DRANOVIA.Program.TestMod && testPoint == 2)
                    {
                        state.virusScanResult = NAVM2MCommon.VirusScanResult.WAITING;
                        return false;
                    }

                    if (state.result)
                    {
                        if (DRANOVIA.Program.TestMod && testPoint == 3)
                        {
                            state.documentStatus = NAVM2MDocument.DocumentStatus.UNDER_PREVALIDATION;
                            return false;
                        }


                        // Polls only while the status is UNDER_VALIDATION or UNDER_PREVALIDATION;
                        // each GetDocument refreshes documentStatus before the sleep. Any other
                        // status ends the wait at once.
                        for (int i = 0; i < timeoutSec / 2; i++) // ciklus a validálás lefutásáig várakozáshoz
                        {
                            if (state.documentStatus == NAVM2MDocument.DocumentStatus.UNDER_VALIDATION || state.documentStatus == NAVM2MDocument.DocumentStatus.UNDER_PREVALIDATION)
                            {
                                GetDocument(uploadedFileID);
                                Thread.Sleep(1000);
                            }
                            else // VALIDATED, SUBMIT_ERROR, VALIDATION_ERROR
                                break;

                        }

                        // Only a VALIDATED document is submitted, and success means UpdateDocument
                        // left the status SUBMITTED. A document already SUBMITTED counts as
                        // success without a new request. Any other status returns false, including
                        // one still under validation when the rounds run out.
                        if (state.documentStatus == NAVM2MDocument.DocumentStatus.VALIDATED)
                        {
                            UpdateDocument(signatureKey, uploadedFileID);

                            if (DRANOVIA.Program.TestMod && testPoint == 4)
                            {
                                state.documentStatus = NAVM2MDocument.DocumentStatus.UNDER_SUBMIT;
                                return false;
                            }

                            if (state.documentStatus == NAVM2MDocument.DocumentStatus.SUBMITTED)
                            {
                                return true;
                            }
                        }
                        else if (state.documentStatus == NAVM2MDocument.DocumentStatus.SUBMITTED)
                        {
                            return true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                log.Error("Hiba az nyomtatvány feltöltése közben: ", ex);
                state.result = false;
                if (state.errorMessage == null || state.errorMessage == "")
                    state.errorMessage = ex.Message + " " + ex.InnerException?.Message;
            }

            return false;
        }

        /// <summary>
        /// Requests an access token with the client credentials plus the user's name and password.
        /// On success it installs the token as the Bearer header of the shared HttpClient, so later
        /// calls of both clients use it. A non-OK code or an exception records an error message and
        /// returns false, so callers see only the bool and state.errorMessage.
        /// </summary>
        private bool createToken(string userName, string password)
        {
            try
            {
                var messageId = Guid.NewGuid().ToString();
                var requestBody = new NAVM2MCommon.CreateTokenRequestBodyType();
                var requestData = new NAVM2MCommon.CreateTokenRequestType();

                requestData.ClientId = _CLIENTID;
                requestData.ClientSecret = _CLIENTSECRET;
                requestData.Username = userName;
                requestData.Password = password;

                requestBody.RequestData = requestData;

                var response = clientCommon.CreateTokenAsync(requestBody, messageId, correlationID);
                response.Wait();

                if (response.Result != null && response.Result.ResultCode != NAVM2MCommon.CreateTokenResult.OK)
                {
                    state.errorMessage = "Token generálási hiba, a felhasználói név vagy a jelszó nem megfelelő! " + response.Result.ResultMessage;
                    log.Error(state.errorMessage);
                }
                else
                {
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", response.Result.AccessToken);
                    return true;
                }
            }
            catch (Exception ex)
            {
                state.errorMessage = "Token generálási hiba: " + ex.Message + " " + ex.InnerException?.Message;
                log.Error(state.errorMessage, ex);
            }

            return false;
        }

        /// <summary>
        /// Exchanges the nonce for the second part of the signature key. It returns null on a
        /// non-OK code or an exception, which stops Activation before the activation request.
        /// </summary>
        private string RedeemNonce(string nonce)
        {
            try
            {
                var messageId = Guid.NewGuid().ToString();
                var requestBody = new NAVM2MCommon.RedeemNonceRequestBodyType();
                var requestData = new NAVM2MCommon.RedeemNonceRequestType();

                requestData.Nonce = nonce;

                requestBody.RequestData = requestData;

                var response = clientCommon.RedeemNonceAsync(requestBody, messageId, correlationID);
                response.Wait();

                if (response.Result != null && response.Result.ResultCode != NAVM2MCommon.ResultCode.OK)
                {
                    state.errorMessage = "Nonce beváltási hiba,a nonce nem megfelelő! " + response.Result.ResultMessage;
                    log.Error(state.errorMessage);
                }
                else
                {
                    return response.Result.SignatureKeySecondPart;
                }
            }
            catch (Exception ex)
            {
                state.errorMessage = "Nonce beváltási hiba: " + ex.Message + " " + ex.InnerException?.Message;
                log.Error(state.errorMessage, ex);
            }

            return null;
        }



        /// <summary>
        /// signatureKey here is the full key assembled by Activation. The operation-dependent part
        /// is empty, so the signature covers only the message ID, the timestamp and the key.
        /// </summary>
        private bool ActivateUserRegistration(string signatureKey)
        {
            try
            {
                var messageId = Guid.NewGuid().ToString();
                var requestBody = new NAVM2MCommon.ActivateUserRegistrationRequestBodyType();
                var requestData = new NAVM2MCommon.ActivateUserRegistrationRequestType();

                requestData.Signature = generateSignature(messageId, "", signatureKey);

                requestBody.RequestData = requestData;

                var response = clientCommon.ActivateUserRegistrationAsync(requestBody, messageId, correlationID);
                response.Wait();

                if (response.Result != null && response.Result.ResultCode != NAVM2MCommon.ResultCode.OK)
                {
                    state.errorMessage = "Felhasználó aktiválási hiba, az aláírókulcs első része nem megfelelő! " + response.Result.ResultMessage;
                    log.Error(state.errorMessage);
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                state.errorMessage = "Felhasználó aktiválási hiba: " + ex.Message + " " + ex.InnerException?.Message;
                log.Error(state.errorMessage, ex);
            }

            return false;
        }

        /// <summary>
        /// Reads the whole file into memory and sends its bytes with the lowercase hex SHA-256 of
        /// the content. The signature's operation-dependent part is that same hash h, so it signs
        /// messageId + timestamp + h + key. Returns the server's file ID, or null after recording
        /// an error.
        /// </summary>
        private string AddFile(string signatureKey, string fullPath)
        {
            try
            {

                var messageId = Guid.NewGuid().ToString();
                Byte[] bytes = File.ReadAllBytes(fullPath);

                string fHash = sha256bin(bytes);
                string signature = generateSignature(messageId, sha256bin(bytes), signatureKey);

                var response = clientCommon.AddFileAsync(
                    bytes,
                    correlationID,
                    messageId,
                    fHash,
                    signature);

                response.Wait();

                if (response.Result != null && response.Result.Result_code != NAVM2MCommon.FileUploadResult.OK)
                {
                    state.errorMessage = "Hiba az állomány feltöltése közben! " + response.Result.ResultMessage;
                    log.Error(state.errorMessage);
                }
                else
                {
                    return response.Result.FileId;
                }

            }
            catch (Exception ex)
            {
                state.errorMessage = "Hiba az állomány feltöltése közben: " + ex.Message + " " + ex.InnerException?.Message;
                log.Error(state.errorMessage, ex);
            }

            return null;
        }

        /// <summary>
        /// Single poll of the virus scan. On a response it overwrites errorMessage with the server
        /// message, stores the scan code and retention time, and sets result true only for PASSED.
        /// WAITING leaves result false without an error; every other code gets an error prefix and
        /// is logged. An exception maps to OTHER_ERROR.
        /// </summary>
        public NAVM2MStatusz GetFileStatus(string fileID)
        {
            try
            {

                var messageId = Guid.NewGuid().ToString();

                var response = clientCommon.GetFileStatusAsync(
                    correlationID,
                    messageId,
                    fileID);

                response.Wait();

                if (response.Result != null)
                {
                    state.errorMessage = response.Result.ResultMessage;
                    state.virusScanResult = response.Result.ResultCode;
                    state.RetensionTime = response.Result.RetentionTime.DateTime;


                    state.result = false;

                    if (response.Result.ResultCode == NAVM2MCommon.VirusScanResult.PASSED)
                    {
                        state.result = true;
                    }
                    else if (response.Result.ResultCode != NAVM2MCommon.VirusScanResult.WAITING)
                    {
                        state.errorMessage = "Hiba az állomány víruskeresése közben! " + response.Result.ResultMessage;
                        log.Error(state.errorMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                state.errorMessage = "Hiba az állomány víruskeresése közben: " + ex.Message + " " + ex.InnerException?.Message;
                state.virusScanResult = NAVM2MCommon.VirusScanResult.OTHER_ERROR;
                state.result = false;
                log.Error(state.errorMessage, ex);
            }

            return state;
        }


        /// <summary>
        /// Registers the uploaded file as a document, signed with the file ID as
        /// operation-dependent data. OK sets result true with the server's status.
        /// FILE_ID_ALREADY_USED is also success, with the status set to VALIDATED so the caller
        /// goes on to submission. Other codes append the text from
        /// getCreateDocumentResultErrorText. An exception sets VALIDATION_ERROR and leaves result
        /// false.
        /// </summary>
        public NAVM2MStatusz CreateDocument(string signatureKey, string fileID)
        {
            try
            {
                var messageId = Guid.NewGuid().ToString();
                var requestBody = new NAVM2MDocument.CreateDocumentRequestBodyType();
                var requestData = new NAVM2MDocument.CreateDocumentRequestType();

                requestData.DocumentFileId = fileID;
                requestData.Signature = generateSignature(messageId, fileID, signatureKey);

                requestBody.RequestData = requestData;

                var response = clientDocument.CreateDocumentAsync(requestBody, messageId, correlationID);
                response.Wait();

                if (response.Result != null)
                {
                    state.errorMessage = response.Result.ResultMessage;
                    state.documentStatus = response.Result.DocumentStatus;

                    state.result = false;

                    if (response.Result.ResultCode == NAVM2MDocument.CreateDocumentResult.FILE_ID_ALREADY_USED)
                    {
                        state.documentStatus = NAVM2MDocument.DocumentStatus.VALIDATED;
                        state.result = true;
                    }
                    else if (response.Result.ResultCode != NAVM2MDocument.CreateDocumentResult.OK)
                    {
                        state.errorMessage = "Hiba az állomány létrehozása közben. " + response.Result.ResultMessage + "(" + getCreateDocumentResultErrorText(response.Result.ResultCode) + ")";
                        log.Error(state.errorMessage);
                    }
                    else
                    {
                        state.result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                state.errorMessage = "Hiba az állomány létrehozása közben: " + ex.Message + " " + ex.InnerException?.Message;
                log.Error(state.errorMessage, ex);

                state.documentStatus = NAVM2MDocument.DocumentStatus.VALIDATION_ERROR;
            }

            return state;
        }



        /// <summary>
        /// Reads the document for the file ID into state. UNKNOWN_FILE_ID means no document exists
        /// yet: result stays false and nothing is logged, which is how FinishingFileUpload decides
        /// to call CreateDocument. Other non-OK codes are logged. An exception sets
        /// VALIDATION_ERROR, which also ends the validation wait loop.
        /// </summary>
        public NAVM2MStatusz GetDocument(string fileID)
        {
            try
            {

                var messageId = Guid.NewGuid().ToString();

                var response = clientDocument.GetDocumentAsync(
                    messageId,
                    correlationID,
                    fileID);

                response.Wait();

                if (response.Result != null)
                {
                    state.errorMessage = response.Result.ResultMessage;
                    state.documentStatus = response.Result.DocumentStatus;



                    state.result = false;

                    if (response.Result.ResultCode == NAVM2MDocument.GetDocumentResult.UNKNOWN_FILE_ID)
                    {
                    }
                    else if (response.Result.ResultCode != NAVM2MDocument.GetDocumentResult.OK)
                    {
                        state.errorMessage = "Hiba az állomány ellenőrzése közben. " + response.Result.ResultMessage;
                        log.Error(state.errorMessage);
                    }
                    else
                    {
                        state.result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                state.errorMessage = "Hiba az állomány ellenőrzése közben: " + ex.Message + " " + ex.InnerException?.Message;
                log.Error(state.errorMessage, ex);
                state.documentStatus = NAVM2MDocument.DocumentStatus.VALIDATION_ERROR;
                state.result = false;
            }

            return state;
        }

        /// <summary>
        /// Requests the move to UNDER_SUBMIT, signed with the file ID as operation-dependent data.
        /// result becomes true and ArrivalNumber is stored only when the code is OK and the
        /// returned status is already SUBMITTED. An OK answer with any other status leaves result
        /// false with just the server message. An exception sets SUBMIT_ERROR.
        /// </summary>
        public NAVM2MStatusz UpdateDocument(string signatureKey, string fileID)
        {
            try
            {

                var messageId = Guid.NewGuid().ToString();
                var requestBody = new NAVM2MDocument.UpdateDocumentRequestBodyType();
                var requestData = new NAVM2MDocument.UpdateDocumentRequestType();

                requestData.DocumentFileId = fileID;
                requestData.Signature = generateSignature(messageId, fileID, signatureKey);
                requestData.DocumentStatus = NAVM2MDocument.DocumentStatus.UNDER_SUBMIT;

                requestBody.RequestData = requestData;

                var response = clientDocument.UpdateDocumentAsync(requestBody, messageId, correlationID);
                response.Wait();

                if (response.Result != null)
                {
                    state.errorMessage = response.Result.ResultMessage;
                    state.documentStatus = response.Result.DocumentStatus;

                    state.result = false;

                    if (response.Result.ResultCode != NAVM2MDocument.UpdateDocumentResult.OK)
                    {
                        state.errorMessage = "Hiba az állomány véglegesítése közben. " + response.Result.ResultMessage + "(" + getUpdateDocumentResultErrorText(response.Result.ResultCode) + ")";
                        log.Error(state.errorMessage);
                    }
                    else if (response.Result.DocumentStatus == NAVM2MDocument.DocumentStatus.SUBMITTED)
                    {
                        state.result = true;
                        state.ArrivalNumber = response.Result.ArrivalNumber;
                    }
                }
            }
            catch (Exception ex)
            {
                state.errorMessage = "Hiba az állomány véglegesítése közben: " + ex.Message + " " + ex.InnerException?.Message;
                log.Error(state.errorMessage, ex);
                state.documentStatus = NAVM2MDocument.DocumentStatus.SUBMIT_ERROR;
            }

            return state;
        }

        /// <summary>
        /// The hash input is the message ID, the current UTC time as yyyyMMddHHmmss, the operation
        /// data and the key, joined without separators. For message ID "m1", data "f9" and key "k"
        /// at time T, the input is "m1" + T + "f9" + "k". The SHA-256 is Base64-encoded, then
        /// uppercased.
        /// </summary>
        private string generateSignature(string messageID, string opDependentData, string signatureKey)
        {
            return sha256(messageID + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + opDependentData + signatureKey).ToUpper();
        }

        /// <summary>
        /// Maps an update result code to a fixed Hungarian description. OK and any unlisted code
        /// give an empty string, so the caller's message then ends in "()".
        /// </summary>
        private string getUpdateDocumentResultErrorText(NAVM2MDocument.UpdateDocumentResult result)
        {
            string ret = "";
            if (result == NAVM2MDocument.UpdateDocumentResult.UNKNOWN_FILE_ID)
            {
                ret = "A megadott azonosítóval nem található fájl a fájltárolóban.";
            }
            else if (result == NAVM2MDocument.UpdateDocumentResult.STATUS_CHANGE_NOT_ENABLED)
            {
                ret = "A bizonylat aktuális státuszából, a bizonylat módosítás kérésben megadott státuszba nem engedélyezett az átmenet.";
            }
            else if (result == NAVM2MDocument.UpdateDocumentResult.SUBMIT_ERROR)
            {
                ret = "A bizonylat beküldése sikertelen.";
            }
            else if (result == NAVM2MDocument.UpdateDocumentResult.TOO_BIG_KR_FILE)
            {
                ret = "A KR fájl mérete meghaladja a beküldési limitet";
            }
            else if (result == NAVM2MDocument.UpdateDocumentResult.OTHER_ERROR)
            {
                ret = "Egyéb hiba.";
            }
            else if (result == NAVM2MDocument.UpdateDocumentResult.INVALID_SIGNATURE)
            {
                ret = "Érvénytelen aláírás.";
            }
            else if (result == NAVM2MDocument.UpdateDocumentResult.INVALID_SENDER)
            {
                ret = "Érvénytelen beküldő.";
            }
            else if (result == NAVM2MDocument.UpdateDocumentResult.INVALID_TAXPAYER)
            {
                ret = "Érvénytelen adózó.";
            }
            else if (result == NAVM2MDocument.UpdateDocumentResult.SENDER_HAS_NO_RIGHT)
            {
                ret = "A beküldőnek nincs jogosultsága a bizonylat beküldésére az adózó nevében.";
            }
            else if (result == NAVM2MDocument.UpdateDocumentResult.INVALID_DOCUMENT_TYPE)
            {
                ret = "A bizonylattípus nem küldhető be.";
            }
            else if (result == NAVM2MDocument.UpdateDocumentResult.INVALID_DOCUMENT_VERSION)
            {
                ret = "A bizonylatverzió nem küldhető be.";
            }

            return ret;
        }

        /// <summary>
        /// Same mapping for creation codes; unlisted codes, OK among them, give an empty string.
        /// </summary>
        private string getCreateDocumentResultErrorText(NAVM2MDocument.CreateDocumentResult result)
        {
            string ret = "";
            if (result == NAVM2MDocument.CreateDocumentResult.UNKNOWN_FILE_ID)
            {
                ret = "A megadott azonosítóval nem található fájl a fájltárolóban.";
            }
            else if (result == NAVM2MDocument.CreateDocumentResult.FILE_ID_ALREADY_USED)
            {
                ret = "A megadott fájl tárolóbeli fájlazonosítóval már létezik bizonylat.";
            }
            else if (result == NAVM2MDocument.CreateDocumentResult.UNSUCCESSFUL_VALIDATION)
            {
                ret = "A validáció valamilyen hiba miatt nem tudott lefutni.";
            }
            else if (result == NAVM2MDocument.CreateDocumentResult.FILE_CONTAINS_VIRUS)
            {
                ret = "A bizonylatfájl, vagy annak csatolmánya vírusos.";
            }
            else if (result == NAVM2MDocument.CreateDocumentResult.OTHER_ERROR)
            {
                ret = "Egyéb hiba.";
            }
            else if (result == NAVM2MDocument.CreateDocumentResult.INVALID_SIGNATURE)
            {
                ret = "Érvénytelen aláírás.";
            }
            else if (result == NAVM2MDocument.CreateDocumentResult.INVALID_SENDER)
            {
                ret = "Érvénytelen beküldő.";
            }
            else if (result == NAVM2MDocument.CreateDocumentResult.INVALID_TAXPAYER)
            {
                ret = "Érvénytelen adózó.";
            }
            else if (result == NAVM2MDocument.CreateDocumentResult.SENDER_HAS_NO_RIGHT)
            {
                ret = "A beküldőnek nincs jogosultsága a bizonylat beküldésére az adózó nevében.";
            }
            else if (result == NAVM2MDocument.CreateDocumentResult.INVALID_DOCUMENT_TYPE)
            {
                ret = "A bizonylattípus nem küldhető be.";
            }
            else if (result == NAVM2MDocument.CreateDocumentResult.INVALID_DOCUMENT_VERSION)
            {
                ret = "A bizonylatverzió nem küldhető be.";
            }

            return ret;
        }


        /// <summary>
        /// Base64 of the SHA-256 of the UTF-8 bytes. The 32-byte hash always encodes to 44
        /// characters ending in one '='. In this file only generateSignature calls it.
        /// </summary>
        private static string sha256(string input)
        {
            var crypt = new SHA256Managed();

            return Convert.ToBase64String(crypt.ComputeHash(Encoding.UTF8.GetBytes(input)));
        }

        /// <summary>
        /// Lowercase hex of the SHA-256, 64 characters: BitConverter gives "A1-0F-…", which
        /// lowercasing and dash removal turn into "a10f…". AddFile uses it as the file hash.
        /// </summary>
        private static string sha256bin(byte[] input)
        {
            var crypt = new SHA256Managed();

            return BitConverter.ToString(crypt.ComputeHash(input)).ToLower().Replace("-", "");
        }
    }
}
