// Stand-in glue (not product code): legacy EF provider services for System.Data.SQLite 2.0.4 +
// System.Data.SQLite.Linq 1.0.115.5 (named in System.Data.SQLite.dll.config, TypeName_SQLiteProviderServices).
using System;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.SQLite;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace DRANOVIA.SQLite
{
    // System.Data.SQLite.Linq 1.0.115.5 (the only Linq build served) with System.Data.SQLite 2.0.4:
    // everything binds except SQLiteProviderManifest's ctor, which calls
    // SQLiteConnection.ParseConnectionString(string,bool,bool) — 2.0.4 has (string,bool,bool,bool).
    // This DbProviderServices delegates to Linq's SQLiteProviderServices and builds the manifest itself.
    // SQLiteFactory hands it out via the setting TypeName_SQLiteProviderServices (System.Data.SQLite.dll.config).
    public sealed class SQLiteLegacyServices : DbProviderServices
    {
        const BindingFlags SF = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        const BindingFlags IF = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        // System.Data.SQLite looks this field up with BindingFlags.NonPublic | Static only
        internal static readonly SQLiteLegacyServices Instance = new SQLiteLegacyServices();
        static readonly Type LinqType = Type.GetType("System.Data.SQLite.Linq.SQLiteProviderServices, System.Data.SQLite.Linq", true);
        static readonly DbProviderServices Inner = (DbProviderServices)LinqType.GetField("Instance", SF).GetValue(null);

        // Linq's INSERT/UPDATE SQL uses last_rows_affected(), a function that SQLite.Interop (1.0.x) registers
        // natively; with System.Data.SQLite 2.x on plain e_sqlite3 it is missing, so bind it on every open.
        static SQLiteLegacyServices() { SQLiteConnection.Changed += OnConnectionChanged; }
        public static void Init() { }
        static void OnConnectionChanged(object sender, ConnectionEventArgs e)
        {
            var cnn = sender as SQLiteConnection;
            if (cnn != null && e.EventType == SQLiteConnectionEventType.Opened)
            {
                cnn.BindFunction(new SQLiteFunctionAttribute("last_rows_affected", 0, FunctionType.Scalar), new LastRowsAffected(cnn));
                // String.StartsWith/EndsWith/Contains/IndexOf are translated to CHARINDEX (an interop extension function)
                cnn.BindFunction(new SQLiteFunctionAttribute("CHARINDEX", -1, FunctionType.Scalar), new CharIndex());
            }
        }
        sealed class CharIndex : SQLiteFunction
        {
            // charindex(needle, haystack [, start]) -> 1-based position, 0 when absent
            public override object Invoke(object[] a)
            {
                if (a.Length < 2 || a[0] is DBNull || a[1] is DBNull || a[0] == null || a[1] == null) return DBNull.Value;
                string needle = Convert.ToString(a[0]), hay = Convert.ToString(a[1]);
                int start = a.Length > 2 && a[2] != null && !(a[2] is DBNull) ? Convert.ToInt32(a[2]) : 1;
                if (start < 1) start = 1;
                if (start - 1 > hay.Length) return 0L;
                return (long)(hay.IndexOf(needle, start - 1, StringComparison.Ordinal) + 1);
            }
        }
        sealed class LastRowsAffected : SQLiteFunction
        {
            readonly SQLiteConnection cnn;
            public LastRowsAffected(SQLiteConnection c) { cnn = c; }
            public override object Invoke(object[] args) { return (long)cnn.Changes; }
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return Inner.CreateCommandDefinition(providerManifest, commandTree);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return Inner.GetProviderManifestToken(connection);
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            Type mt = LinqType.Assembly.GetType("System.Data.SQLite.Linq.SQLiteProviderManifest", true);
            object m = FormatterServices.GetUninitializedObject(mt);
            var xml = (XmlReader)mt.GetMethod("GetProviderManifest", SF).Invoke(null, null);
            typeof(DbXmlEnabledProviderManifest).GetConstructor(IF, null, new[] { typeof(XmlReader) }, null).Invoke(m, new object[] { xml });
            MethodInfo parse = typeof(SQLiteConnection).GetMethod("ParseConnectionString", SF, null,
                new[] { typeof(string), typeof(bool), typeof(bool), typeof(bool) }, null);
            object opts = parse.Invoke(null, new object[] { manifestToken, false, true, false });
            mt.GetMethod("SetFromOptions", IF).Invoke(m, new[] { opts });
            return (DbProviderManifest)m;
        }
    }
}
