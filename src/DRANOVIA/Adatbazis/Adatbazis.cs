using System;
using System.Collections;
using System.Data;
using System.Data.EntityClient;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;

namespace DRANOVIA
{
    /// <summary>
    /// A helyi adatbázis: SQLite állomány (.sdf néven) a DBVeltaNo EF4 modellen át (System.Data.SQLite + System.Data.SQLite.Linq).
    /// Ha az állomány hiányzik, létrejön a táblákkal, a VERZIO sorral és az első felhasználóval (admin / admin).
    /// </summary>
    public class Adatbazis
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>Az adatbázis verziója, amit a program kezel.</summary>
        internal const int AktualisVerzio = 1;
        private const string ElsoFelhasznaloNev = "admin";
        private const string ElsoFelhasznaloJelszo = "admin";

        private static readonly string[] Tablak =
        {
            "CREATE TABLE IF NOT EXISTS VALLAL (VAzon NVARCHAR(10) NOT NULL PRIMARY KEY, VNEV NVARCHAR(200) NOT NULL, ADOSZAM NVARCHAR(20), EMAIL NVARCHAR(200), MODDATE DATETIME, MODNEV NVARCHAR(100))",
            "CREATE TABLE IF NOT EXISTS Felhasznalo (ID INTEGER PRIMARY KEY AUTOINCREMENT, FelhasznaloNev NVARCHAR(100) NOT NULL UNIQUE, SzemelyNev NVARCHAR(200), email NVARCHAR(200), Jelszo BLOB NOT NULL, JogosultsagCsoport NVARCHAR(50) NOT NULL, NAVM2MFelhasznaloNev NVARCHAR(1000), NAVM2MAlairoKulcs NVARCHAR(1000), NAVM2MJelszo NVARCHAR(1000))",
            "CREATE TABLE IF NOT EXISTS FelhasznaloCege (ID INTEGER PRIMARY KEY AUTOINCREMENT, Felhasznalo INTEGER NOT NULL REFERENCES Felhasznalo(ID), VAzon NVARCHAR(10) NOT NULL)",
            "CREATE TABLE IF NOT EXISTS KozosParameter (ID INTEGER PRIMARY KEY AUTOINCREMENT, Nev NVARCHAR(200) NOT NULL, Ertek NVARCHAR(4000))",
            "CREATE TABLE IF NOT EXISTS NAVM2MDokumentum (ID INTEGER PRIMARY KEY AUTOINCREMENT, VAzon NVARCHAR(10) NOT NULL REFERENCES VALLAL(VAzon), Nev NVARCHAR(200) NOT NULL, FileNev NVARCHAR(1000) NOT NULL, FileID NVARCHAR(200) NOT NULL, FeltoltesiIdo DATETIME NOT NULL, UtolsoStatuszLekerdezesiIdo DATETIME NOT NULL, LejaratiIdo DATETIME, VirusStatusz INT, DokumentumStatusz INT, ErkeztetesiSzam NVARCHAR(100), MODDATE DATETIME, MODNEV NVARCHAR(100))",
            "CREATE TABLE IF NOT EXISTS VERZIO (Verzio INT NOT NULL PRIMARY KEY, UtolsoLekezeltUzenetSzama INT NOT NULL)"
        };

        private static Adatbazis db;

        /// <summary>
        /// A program adatbázisa (az első hívás nyitja meg, a KozoasApplikaciosAdatok szerinti állományt).
        /// </summary>
        public static Adatbazis DB
        {
            get
            {
                if (db == null)
                {
                    db = new Adatbazis((Globalis.kozoasApplikaciosAdatok ?? new KozoasApplikaciosAdatok()).AdatbazisFile);
                }
                return db;
            }
        }

        public DBVeltaNoEntities DbForint;

        private readonly string adatbazisFile;

        public IsolationLevel TransactionIsolationLevel
        {
            get { return IsolationLevel.Serializable; }
        }

        private Adatbazis(string file)
        {
            adatbazisFile = file;
            bool uj = !File.Exists(file);
            if (uj)
            {
                log.Info("Új adatbázis: " + file);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            }
            AdatbazisContextFelepiteseEF(ref DbForint, file);
            if (uj)
            {
                AdatbazisLetrehozasa(DbForint);
            }
            else
            {
                VERZIO verzio = DbForint.VERZIO.FirstOrDefault();
                if (verzio != null && verzio.Verzio1 < AktualisVerzio)
                {
                    AdatbazisFrissitese(verzio.Verzio1, ref DbForint, true, true);
                }
            }
        }

        private static void AdatbazisLetrehozasa(DBVeltaNoEntities ctx)
        {
            foreach (string tabla in Tablak)
            {
                ctx.ExecuteStoreCommand(tabla);
            }
            ctx.AddToVERZIO(VERZIO.CreateVERZIO(AktualisVerzio, 0));
            ctx.AddToFelhasznalo(Felhasznalo.CreateFelhasznalo(0, ElsoFelhasznaloNev, FelhasznaloKezelo.JelszoHash(ElsoFelhasznaloJelszo), FelhasznaloKezelo.JogosultsagAdmin));
            ctx.SaveChanges();
        }

        /// <summary>
        /// Context a megadott adatbázis állományra, nyitott kapcsolattal (a tranzakciók ezen a kapcsolaton futnak).
        /// </summary>
        public static void AdatbazisContextFelepiteseEF(ref DBVeltaNoEntities ctx, string file)
        {
            SQLite.MonoEdmFix.Apply();
            SQLite.SQLiteLegacyServices.Init(); // a kapcsolat megnyitása előtt: függvények kötése minden megnyitáskor
            var sqlite = new System.Data.SQLite.SQLiteConnectionStringBuilder();
            sqlite.DataSource = file;
            sqlite.ForeignKeys = true;
            // a modell minden egész oszlopa Int32: az INTEGER oszlopok (ID INTEGER PRIMARY KEY) is Int32-ként olvasandók
            sqlite.Flags = System.Data.SQLite.SQLiteConnection.DefaultFlags | System.Data.SQLite.SQLiteConnectionFlags.UseConnectionTypes;
            var ecsb = new EntityConnectionStringBuilder();
            ecsb.Metadata = "res://*/DBVeltaNo.csdl|res://*/DBVeltaNo.ssdl|res://*/DBVeltaNo.msl";
            ecsb.Provider = "System.Data.SQLite";
            ecsb.ProviderConnectionString = sqlite.ConnectionString;
            ctx = new DBVeltaNoEntities(ecsb.ConnectionString);
            ctx.Connection.Open();
            ((System.Data.SQLite.SQLiteConnection)((EntityConnection)ctx.Connection).StoreConnection).AddTypeMapping("INTEGER", DbType.Int32, false);
        }

        public static void AdatbazisContextClose(ref DBVeltaNoEntities ctx)
        {
            if (ctx == null)
                return;
            if (ctx.Connection.State == ConnectionState.Open)
            {
                ctx.Connection.Close();
            }
            ctx.Dispose();
            ctx = null;
        }

        /// <summary>
        /// Eldobja a context követett (mentetlen) változásait: új context ugyanarra az állományra.
        /// </summary>
        public void AdatbazisContextReset(ref DBVeltaNoEntities ctx)
        {
            AdatbazisContextClose(ref ctx);
            AdatbazisContextFelepiteseEF(ref ctx, adatbazisFile);
        }

        /// <summary>
        /// Menti a context változásait.
        /// </summary>
        /// <param name="elfogad">a mentés után a változások elfogadása (a context állapota "mentett" lesz)</param>
        /// <param name="hibaTovabb">hiba esetén a kivétel továbbdobása (különben naplózás és false)</param>
        public bool SaveDB(bool elfogad, bool hibaTovabb)
        {
            try
            {
                DbForint.SaveChanges(elfogad ? SaveOptions.AcceptAllChangesAfterSave | SaveOptions.DetectChangesBeforeSave : SaveOptions.DetectChangesBeforeSave);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("Adatbázis mentési hiba.", ex);
                if (hibaTovabb)
                    throw;
                return false;
            }
        }

        /// <summary>
        /// Az entitáshalmaz újratöltése az adatbázisból (az adatbázis értékei nyernek).
        /// </summary>
        public void Ujratolt(IEnumerable set)
        {
            DbForint.Refresh(RefreshMode.StoreWins, set);
        }

        /// <summary>
        /// Régebbi adatbázis frissítése a program verziójára (hiányzó táblák, VERZIO sor).
        /// </summary>
        /// <param name="verzio">az adatbázis jelenlegi verziója</param>
        /// <param name="ctx">az adatbázis contextje</param>
        /// <param name="hibauzenet">hiba esetén üzenet a felhasználónak</param>
        /// <param name="ujraepites">a context újraépítése a frissítés után</param>
        public bool AdatbazisFrissitese(int verzio, ref DBVeltaNoEntities ctx, bool hibauzenet, bool ujraepites)
        {
            try
            {
                if (verzio < AktualisVerzio)
                {
                    foreach (string tabla in Tablak)
                    {
                        ctx.ExecuteStoreCommand(tabla);
                    }
                    ctx.ExecuteStoreCommand("UPDATE VERZIO SET Verzio = {0}", AktualisVerzio);
                    log.Info(string.Format("Adatbázis frissítve: {0} -> {1}", verzio, AktualisVerzio));
                }
                if (ujraepites)
                {
                    string file = new System.Data.SQLite.SQLiteConnectionStringBuilder(((EntityConnection)ctx.Connection).StoreConnection.ConnectionString).DataSource;
                    AdatbazisContextClose(ref ctx);
                    AdatbazisContextFelepiteseEF(ref ctx, file);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("Az adatbázis frissítése nem sikerült.", ex);
                if (hibauzenet)
                {
                    MsgBox.Hiba("Az adatbázis frissítése nem sikerült!", ex);
                }
                return false;
            }
        }

        /// <summary>
        /// Cég törlése a dokumentumaival együtt (mentés a hívónál).
        /// </summary>
        public void CegTorleseAlap(VALLAL vallalat)
        {
            foreach (NAVM2MDokumentum dok in vallalat.NAVM2MDokumentum.ToList())
            {
                DbForint.DeleteObject(dok);
            }
            DbForint.DeleteObject(vallalat);
        }
    }
}
