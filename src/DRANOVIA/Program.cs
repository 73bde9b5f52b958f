/*
 * Starts the desktop application and checks its registration state. Main reads the first
 * command-line argument to pick a mode (TEST, FRISSIT, NOUAC, JELSZO or FELTOLT), sets up
 * exception handling and repairs or upgrades user settings. It then builds the Tulajdonos license
 * holder and loads or creates the shared application data before either running the background
 * upload or showing the main form. Tulajdonos builds a hardware-bound registration request by
 * packing a RegisztraciosAdat struct into bytes for RSACodec, and stores registration codes in
 * numbered fs.dat files. It authorizes by decoding a stored code and matching its hardware ID and
 * program id against the current machine.
 */
using ClassExtensions;
using log4net;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

namespace DRANOVIA
{
    /// <summary>
    /// Holds process-wide state that other code reads after startup, such as the main form, test
    /// mode, the update number and the forgotten-password number.
    /// </summary>
    static class Program
    {
        public static FoForm foForm;
        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public static bool TestMod = false;
        public static bool NOUAC = false;
        public static int FrissitTestModVerzio = 0;
        /// <summary>
        /// Stays -1 unless the JELSZO argument was given; Main then sets it to a number from 100 to
        /// 118.
        /// </summary>
        public static int ElfelejtettJelszoSzam = -1;
        /// <summary>
        /// Values passed to the Windows SetProcessDpiAwareness call; only per-monitor awareness is
        /// used.
        /// </summary>
        private enum PROCESS_DPI_AWARENESS
        {
            Process_DPI_Unaware = 0,
            Process_System_DPI_Aware = 1,
            Process_Per_Monitor_DPI_Aware = 2
        }
        /// <summary>
        /// Called only in test mode; its return value is ignored, so a failure leaves the default
        /// DPI behaviour.
        /// </summary>
        [DllImport("SHCore.dll", SetLastError = true)]
        private static extern bool SetProcessDpiAwareness(PROCESS_DPI_AWARENESS awareness);
        /// <summary>
        /// Az alkalmazás fő belépési pontja.
        /// </summary>
        [STAThread]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        static void Main(string[] args)
        {
            // Every mode check reads only args[0], so one start selects at most one mode; FRISSIT
            // also needs exactly two arguments and FELTOLT exactly five.
            if (args.GetLength(0) > 0 && string.Compare(args[0], "TEST", StringComparison.OrdinalIgnoreCase) == 0)
            {
                TestMod = true;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (TestMod)
            {
                SetProcessDpiAwareness(PROCESS_DPI_AWARENESS.Process_Per_Monitor_DPI_Aware);
            }
            if (args.GetLength(0) == 2 && string.Compare(args[0], "FRISSIT", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // If args[1] is not a number, TryParse leaves FrissitTestModVerzio at 0.
                int.TryParse(args[1], out FrissitTestModVerzio);
            }

            if (args.GetLength(0) > 0 && string.Compare(args[0], "NOUAC", StringComparison.OrdinalIgnoreCase) == 0)
            {
                NOUAC = true;
            }
            Application.AddMessageFilter(new MessageFilter());
            Application.ThreadException += new ThreadExceptionEventHandler(UIThreadException);
            // CatchException sends UI-thread exceptions to UIThreadException; it must be set
            // before any form is created, which is why it comes before FoForm is built.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            try
            {
                // Upgrade carries earlier stored user settings over, and clearing and saving the
                // flag makes this run only once.
                if (Properties.Settings.Default.UpgradeRequired)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpgradeRequired = false;
                    Properties.Settings.Default.Save();
                }
            }
            catch (ConfigurationErrorsException ex)
            {
                System.Windows.Forms.MessageBox.Show(@"A program nem találja a konfigurációs állományt vagy a konfigurációs állomány sérült! Indítsa újra a programot, az újraindítás során a program megpróbálja kijavítani a hibát.");
                log.Error(ex);
                // The damaged file name is carried by the inner ConfigurationErrorsException on .NET
                // Framework and by the exception itself on Mono; deleting that file lets the next
                // start recreate default settings, as the message tells the user.
                var filename = ((ex.InnerException as ConfigurationErrorsException) ?? ex).Filename;
                try
                {
                    System.IO.File.Delete(filename);
                }
                catch (Exception xe)
                {
                    log.Error(xe);
                }
                Environment.Exit(-2);
            }
            Globalis.Tulajdonos = new Tulajdonos();
            // With at most one license file, or with any argument present, the first listed
            // license is selected. Licenszek(false) skips validation, so only Sorszam is used;
            // with no files LicenszSorszam keeps its value.
            if (Globalis.Tulajdonos.LicenszekSzama() <= 1 || args.GetLength(0) > 0)
            {
                var Licenszek = Globalis.Tulajdonos.Licenszek(false);
                if (Licenszek.Count > 0)
                {
                    Globalis.LicenszSorszam = Licenszek[0].Sorszam;
                }
            }
            Globalis.kozoasApplikaciosAdatok = new KozoasApplikaciosAdatok();
            // The file check runs before Letezik, so the existence test sees any files it
            // prepared.
            Globalis.kozoasApplikaciosAdatok.KozosAdatTeruletFileokEllenorzese();
            if (Globalis.kozoasApplikaciosAdatok.Letezik())
            {
                // A load failure does not stop startup; the user is told that local database
                // defaults are used instead.
                if (!Globalis.kozoasApplikaciosAdatok.AdatokBetoltese())
                {
                    MsgBox.Show("A program nem tudja olvasni a közös applikációs adatokat, az alapértelmezett értéket használja: lokális adatbázis az alapértelmezett elérési úton!", "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                }
            }
            else
            {
                if (!Globalis.kozoasApplikaciosAdatok.FileesMappaLetrehozas())
                {
                    MsgBox.Show("A program nem tudja létrehozni a közös applikációs adatokat, az alapértelmezett értéket használja: lokális adatbázis az alapértelmezett elérési úton!", "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                }
                else
                {
                    // Saved only after the folder and file were created, so the defaults become
                    // the stored shared data.
                    Globalis.kozoasApplikaciosAdatok.AdatokMentese();
                }
            }
            if (args.GetLength(0) > 0 && string.Compare(args[0], "JELSZO", StringComparison.OrdinalIgnoreCase) == 0)
            {
                Random r = new Random();
                // Random.Next excludes its upper bound, so the number shown is 100 to 118.
                ElfelejtettJelszoSzam = r.Next(100, 119);
                MsgBox.Show(string.Format("A {0} számú jelszót írja be!", ElfelejtettJelszoSzam), "Elfelejtett jelszó", MsgButtons.OK, MsgBoxIcon.Shield, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
            }
            foForm = new FoForm();
            // Headless upload mode needing five arguments; args[3] and args[4] are logged, and all
            // four are passed to FeltoltesHatterben.
            if (args.GetLength(0) == 5 && string.Compare(args[0], "FELTOLT", StringComparison.OrdinalIgnoreCase) == 0)
            {
                try
                {
                    log.Info(string.Format("A FELTOLT funkció meghívva {0}-{1}", args[3], args[4]));
                    // Validates license 1 before the upload; its result is not checked here.
                    Globalis.Tulajdonos.Authorizal(1);
                    Globalis.Felhasznalo = new FelhasznaloKezelo();
                    FeltoltesHatterben feltoltes = new FeltoltesHatterben(args[1], args[2], args[3], args[4]);
                    if (!feltoltes.Feltolt())
                    {
                        // Environment.Exit inside try or catch ends the process without running
                        // finally, so a failed upload exits with -1.
                        Environment.Exit(-1);
                    }
                }
                catch (Exception ex)
                {
                    log.Fatal("A FELTOLT funkció hibával leállt!", ex);
                    Environment.Exit(-1);
                }
                finally
                {
                    log.Info("A FELTOLT funkció befejeződött.");
                    // Reached after a successful upload, so this mode always ends here with code 0
                    // and the main form is never run.
                    Environment.Exit(0);
                }
            }

            try
            {
                Application.Run(foForm);
            }
            catch (Exception ex)
            {
                log.Error("Nem kezelt kivétel.", ex);
                // The message differs between local use and shared use, where another running
                // instance may have changed or deleted the data.
                if (Globalis.kozoasApplikaciosAdatok.LokalisHasznalat)
                {
                    MsgBox.Hiba("Hiba !", "Hiba!");
                }
                else
                {
                    MsgBox.Figyelmeztetes("Lehetséges hogy a kezelt objektumot a program egy párhuzamosan futó példányából törölték vagy megváltoztatták!", "Figyelem");
                }
            }
            // Runs after the main form closes or after a caught exception, and releases the
            // database context passed by reference.
            foForm = null;
            Adatbazis.AdatbazisContextClose(ref Adatbazis.DB.DbForint);
        }

        /// <summary>
        /// Handles exceptions raised on the UI thread, which Main routes here through
        /// Application.ThreadException.
        /// </summary>
        private static void UIThreadException(object sender, ThreadExceptionEventArgs t)
        {
            log.Error("Nem kezelt UI kivétel.", t.Exception);
            Globalis.HibaMiattKozvetlenulKiLehetLepni = true;
            // An exception whose message contains "txkernel" ends the program with -1, whether or
            // not the user chooses the download button.
            if (t.Exception.Message.Contains("txkernel"))
            {
                if (MsgBox.Show("Az ön gépén nincs telepítve egy olyan Windows komponens, ami szükséges a riportok elkészítéséhez! Ha a letölt gombra kattint, a program a Microsoft honlapjára irányítja, ahonnan le tudja tölteni és telepíteni a 'Microsoft Visual C++ 2008 Redistributable Package' komponenst.", "Hiba!", MsgButtons.Custom2Buttons, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "Letölt", "Kilép", "") == MsgBoxDialogResult.CustomButton1)
                {
                    System.Diagnostics.Process.Start("https://www.microsoft.com/en-us/download/details.aspx?id=26368");
                }
                Environment.Exit(-1);
            }
            // Shows the cursor again in case it was hidden, reports the error, and re-enables the
            // main form's active control so the user can carry on.
            Cursor.Show();
            MsgBox.Hiba("Hiba: " + t.Exception.Message, "Hiba!");
            if (foForm.ActiveControl != null)
            {
                foForm.ActiveControl.Enabled = true;
            }
        }
    }

    partial class Tulajdonos
    {
        /// <summary>
        /// Maximum character counts for the string fields of RegisztraciosAdat; each marshalled
        /// field is one longer for the terminating character.
        /// </summary>
        private const int CegNevHossz = 40;
        private const int AdoszamHossz = 15;
        private const int UniqueHWIDHossz = 15;

        /// <summary>
        /// CPU and board ID widths add up to 15, the length of UniqueHWIDHossz, so the compared
        /// hardware ID is the CPU part followed by the board part. The placeholder IDs have exactly
        /// these widths.
        /// </summary>
        private const int CPUIDHossz = 7;
        private const int MBIDHossz = 8;
        private const string HelyettesCPUID = "NOCPUID";
        private const string HelyettesAlaplapID = "NOMBOAID";
        private const string HelyettesOSID = "NOOSID  ";

        private const string NemRegisztraltTulNev = "DEMO";
        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public string Nev { get; private set; }
        public string Adoszam { get; private set; }

        public string ProgramTipusa => "";

        public bool LokalisAdatbazis { get; private set; }
        public bool Demo { get; private set; }

        public bool Windows11 { get; private set; }

        /// <summary>
        /// Null until SpecialisEngedelyekBeallit is called; VanEngedely then reports no permission.
        /// </summary>
        private List<int> SpecialisEngedelyek;
        public readonly int SPECENG_VTSoft_UNIT4_Abacus_export = 1;
        public readonly int SPECENG_RiportBetoltesFilebol = 2;

        public Tulajdonos()
        {
            Demo = true;
            LokalisAdatbazis = true;
            Nev = NemRegisztraltTulNev;
            // Any OS caption that contains "11" sets Windows11 to true.
            Windows11 = GetOSInfo().IndexOf("11") == -1 ? false : true;
        }

        public void SpecialisEngedelyekBeallit(List<int> engedelyek)
        {
            SpecialisEngedelyek = engedelyek;
        }
        public bool VanEngedely(int EngedelyID)
        {
            if (SpecialisEngedelyek == null)
            {
                return false;
            }
            return SpecialisEngedelyek.Contains(EngedelyID);
        }
        /// <summary>
        /// Builds a registration request: fields are cut to their marshalled widths, program id
        /// 5000 is set, and the struct bytes are encoded with KodolKozpontnak and returned as
        /// Base64. It returns "" when encoding yields null or throws. The full hardware ID is also
        /// handed back through uniqHWID.
        /// </summary>
        public string RegisztraciosKod(string cegnev, string adoszam, bool egyceges, bool lokalis, bool ujpc, bool ersteElectra, ref string uniqHWID)
        {
            try
            {
                RegisztraciosAdat adat = new RegisztraciosAdat();
                adat.Cegnev = cegnev.Left(CegNevHossz);
                adat.Adoszam = adoszam.Left(AdoszamHossz);
                uniqHWID = GetUniqueHwID();
                adat.UniqueHWID = uniqHWID.Left(UniqueHWIDHossz);
                // Authorizal accepts only decoded data with this same program id.
                adat.ProgramId = 5000;
                adat.Egyceges = egyceges;
                adat.LokalisAdatbazis = lokalis;
                adat.UjPCAktivalas = ujpc;
                adat.Modulok = RegisztraciosModulok.Nincs;

                byte[] arr = StructureToByteArray(adat);
                RSACodec csoma = new RSACodec();
                byte[] kodolt = csoma.KodolKozpontnak(arr);
                if (kodolt == null)
                {
                    MsgBox.Hiba("Nem sikerült regisztrációs kód dekódolása, próbálja újra úgy, hogy adminisztrátorként indítja el a programot!", "Hiba!");
                    return "";
                }
                else
                {
                    return Convert.ToBase64String(kodolt);
                }
            }
            catch (Exception e)
            {
                log.Error("Regisztrációs kód dekódolási hiba", e);
            }
            return "";
        }

        public bool RegisztraciosFileMentese(string tartalom, int sorszam)
        {
            try
            {
                // License n is stored in the data folder as "fs.dat" plus the suffix from
                // IndexeltPostfix, and the file is overwritten.
                string directoryPath = Path.Combine(Allando.AdatKonyvtar, "fs.dat" + Segedeszkoz.IndexeltPostfix(sorszam));
                Globalis.kozoasApplikaciosAdatok.KozosAdatTeruletKodFile(sorszam);
                using (StreamWriter sw = new StreamWriter(directoryPath, false))
                {
                    sw.Write(tartalom, 0, tartalom.Length);
                    sw.Close();
                }
                return true;
            }
            catch (Exception e)
            {
                log.Error("Nem sikerült a regisztrációs kód mentése!", e);
                MsgBox.Show(string.Format("Nem sikerült a regisztrációs kód mentése!: {0}({1})", e.Message, e.InnerException != null ? e.InnerException.Message : ""), "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                return false;
            }
        }

        /// <summary>
        /// Returns the stored code text, or null on any failure. A missing file is silent, and
        /// other errors show a message only when kellHibaUzenet is true.
        /// </summary>
        public string RegisztraciosFileBetoltese(int sorszam, bool kellHibaUzenet = true)
        {
            try
            {
                string directoryPath = Path.Combine(Allando.AdatKonyvtar, "fs.dat" + Segedeszkoz.IndexeltPostfix(sorszam));
                // The true argument lets StreamReader pick the encoding from a byte order mark.
                using (StreamReader sr = new StreamReader(directoryPath, true))
                {
                    string str2 = sr.ReadToEnd();
                    sr.Close();
                    return str2;
                }
            }
            catch (Exception e)
            {
                if (!(e is FileNotFoundException) & kellHibaUzenet)
                {
                    log.Error("Nem sikerült a regisztrációs kód betöltése!", e);
                    MsgBox.Show(string.Format("Nem sikerült a regisztrációs kód betöltése!: {0}({1})", e.Message, e.InnerException != null ? e.InnerException.Message : ""), "Hiba", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                }
            }
            return null;
        }

        /// <summary>
        /// Loads license file sorszam and checks it; a missing or empty file returns false without
        /// a message.
        /// </summary>
        public bool Authorizal(int sorszam)
        {
            string regisztracio = RegisztraciosFileBetoltese(sorszam);
            RegisztraciosAdat adat;
            return Authorizal(regisztracio, out adat);
        }

        /// <summary>
        /// Decodes a Base64 code, unpacks it into adat and compares its hardware ID and program id
        /// with this machine. When csakLekerdezes is true it shows no messages and changes no
        /// state, and only returns the result and the decoded data. Otherwise a match leaves
        /// registered mode with the decoded name and tax number, and a mismatch or error resets to
        /// the DEMO owner.
        /// </summary>
        public bool Authorizal(string regisztracio, out RegisztraciosAdat adat, bool csakLekerdezes = false)
        {
            adat = new RegisztraciosAdat();
            try
            {
                if (regisztracio == null || regisztracio == "") return false;
                byte[] arr = Convert.FromBase64String(regisztracio);
                RSACodec csoma = new RSACodec();
                byte[] kodolt = csoma.DekodolKozponttol(arr);

                // The decoded bytes must be at least the struct size; shorter input makes
                // Marshal.Copy throw, which the catch treats as a failed check.
                ByteArrayToStructure(kodolt, ref adat);

                // Cut to 15 characters, so only the CPU and board parts are compared; the padding
                // and the OS part never count.
                string uniqueHWIDTulajdonos = GetUniqueHwID().Left(UniqueHWIDHossz);
                if (adat.UniqueHWID == uniqueHWIDTulajdonos &&
                    adat.ProgramId == 5000
                    )
                {
                    if (!csakLekerdezes)
                    {
                        Demo = false;
                        LokalisAdatbazis = true;
                        Nev = adat.Cegnev;
                        Adoszam = adat.Adoszam;
                    }
                }
                else
                {
                    if (!csakLekerdezes)
                    {
                        MsgBox.Show("A regisztrációs kód nem megfelelő!", "Hiba!", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                        Demo = true;
                        LokalisAdatbazis = true;
                        Nev = NemRegisztraltTulNev;
                    }
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                if (!csakLekerdezes)
                {
                    log.Error("regisztrációs hiba", e);
                    MsgBox.Show("Hiba történt a regisztráció ellenőrzése közben!", "Hiba!", MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                    Demo = true;
                    LokalisAdatbazis = true;
                    Nev = NemRegisztraltTulNev;
                }
            }
            return false;
        }


        /// <summary>
        /// Copies the struct into unmanaged memory and back into a byte array of Marshal.SizeOf
        /// length, so field order and the ByValTStr sizes fix the byte layout.
        /// </summary>
        private byte[] StructureToByteArray(RegisztraciosAdat obj)
        {
            int len = Marshal.SizeOf(obj);
            byte[] arr = new byte[len];
            IntPtr ptr = Marshal.AllocHGlobal(len);
            Marshal.StructureToPtr(obj, ptr, true);
            Marshal.Copy(ptr, arr, 0, len);
            Marshal.FreeHGlobal(ptr);
            return arr;
        }

        private void ByteArrayToStructure(byte[] bytearray, ref RegisztraciosAdat obj)
        {
            int len = Marshal.SizeOf(obj);
            IntPtr i = Marshal.AllocHGlobal(len);
            Marshal.Copy(bytearray, 0, i, len);
            obj = (RegisztraciosAdat)Marshal.PtrToStructure(i, obj.GetType());
            Marshal.FreeHGlobal(i);
        }

        /// <summary>
        /// Reads the ID of the last processor instance, the last board serial and a hash of the OS
        /// serial number, and joins them with 16 spaces between board and OS. Any error in the CPU
        /// or board query sets all three parts back to placeholders. An OS-only failure keeps the
        /// CPU and board values.
        /// </summary>
        public static string GetUniqueHwID()
        {
            string CPUID = HelyettesCPUID;
            string BMOAID = HelyettesAlaplapID;
            string OSID = HelyettesOSID; ;

            try
            {
                ManagementClass mc = new ManagementClass("win32_processor");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    CPUID = mo.Properties["processorID"].Value.ToString();
                }

                ManagementClass mcBos = new ManagementClass("Win32_BaseBoard");
                ManagementObjectCollection mocBos = mcBos.GetInstances();
                foreach (ManagementObject moBos in mocBos)
                {
                    BMOAID = moBos.Properties["SerialNumber"].Value.ToString();
                }

                try
                {
                    ManagementClass mcOS = new ManagementClass("Win32_OperatingSystem");
                    ManagementObjectCollection mocOS = mcOS.GetInstances();
                    foreach (ManagementObject moOS in mocOS)
                    {
                        // The OS serial number is replaced by its string hash code.
                        OSID = moOS.Properties["SerialNumber"].Value.ToString().GetHashCode().ToString();
                    }
                }
                catch
                {
                    log.Debug("nincs OSID!");
                }
            }
            catch (Exception e)
            {
                log.Error(@"Nincs HW id.", e);
                CPUID = HelyettesCPUID;
                BMOAID = HelyettesAlaplapID;
                OSID = HelyettesOSID;
            }
            log.Debug("HWID:" + CPUID.Left(CPUIDHossz) + BMOAID.Left(MBIDHossz) + OSID);
            return CPUID.Left(CPUIDHossz) + BMOAID.Left(MBIDHossz) + "                " + OSID;
        }

        /// <summary>
        /// Returns the Caption of the first Win32_OperatingSystem row, or "" if the query throws.
        /// </summary>
        public static string GetOSInfo()
        {
            string name = "";
            try
            {
                name = (string)(from x in new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem").Get().Cast<ManagementObject>()
                                select x.GetPropertyValue("Caption")).FirstOrDefault();
            }
            catch
            {
            }
            return name;
        }

        /// <summary>
        /// Counts every file matching fs.dat* in the data folder, whether or not it holds a valid
        /// code.
        /// </summary>
        public int LicenszekSzama()
        {
            return Directory.GetFiles(Allando.AdatKonyvtar, "fs.dat*").Length;
        }
        /// <summary>
        /// Lists license files, taking the index from the last character of each name. For example,
        /// fs.dat3 gives 3 and a name ending in a letter gives 1. Without authorizacioval every
        /// file is listed with only Sorszam set; with it, only codes that pass the silent check are
        /// kept, together with their decoded data.
        /// </summary>
        public List<RegisztraciosAdat> Licenszek(bool authorizacioval)
        {
            List<RegisztraciosAdat> RegisztraciosAdatok = new List<RegisztraciosAdat>();
            string[] Files = Directory.GetFiles(Allando.AdatKonyvtar, "fs.dat*");
            foreach (var f in Files)
            {
                int i4;
                if (int.TryParse(Segedeszkoz.Right(f, 1), out i4) == false)
                {
                    i4 = 1;
                }
                string regisztracio = RegisztraciosFileBetoltese(i4, false);
                RegisztraciosAdat adat;
                adat = new RegisztraciosAdat();
                if ((authorizacioval == false) || (Authorizal(regisztracio, out adat, true) == true))
                {
                    adat.Sorszam = i4;
                    RegisztraciosAdatok.Add(adat);
                }
            }
            return RegisztraciosAdatok;
        }
        public void LicenszTorles(int index)
        {
            try
            {
                System.IO.File.Delete(Path.Combine(Allando.AdatKonyvtar, "fs.dat" + Segedeszkoz.IndexeltPostfix(index)));
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Byte layout of a registration record shared by encoding and decoding; reordering or
        /// resizing fields changes the bytes that RSACodec exchanges.
        /// </summary>
        public struct RegisztraciosAdat
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = CegNevHossz + 1)] public string Cegnev;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = AdoszamHossz + 1)] public string Adoszam;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = UniqueHWIDHossz + 1)] public string UniqueHWID;
            public bool UjPCAktivalas;
            public int ProgramId;
            public bool Egyceges;
            public bool LokalisAdatbazis;
            public bool Fenntartva1;
            public bool Fenntartva2;
            public int Fenntartva4;
            public RegisztraciosModulok Modulok;
            /// <summary>
            /// Filled in by Licenszek with the file index after decoding.
            /// </summary>
            public int Sorszam;
        }
    }
}
