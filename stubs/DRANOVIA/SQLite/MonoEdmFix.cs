// Stand-in glue (not product code): Mono's System.Data.Entity.dll lacks its embedded EDM XSDs;
// this swaps its schema caches for sets built from the XSDs inside EntityFramework 6.4.4's EntityFramework.dll.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

namespace DRANOVIA.SQLite
{
    // Mono's System.Data.Entity.dll is built WITHOUT its embedded XSD resources
    // (System.Data.Resources.CSDLSchema_*.xsd, SSDLSchema*.xsd, CSMSL_*.xsd, ProviderManifest.xsd ...),
    // so loading any EDM metadata throws NullReferenceException in XmlReader.CalcBufferSize.
    // This replaces the two internal schema caches with sets built from XSDs we supply
    // (or with empty sets = no validation when none are supplied).
    internal static class MonoEdmFix
    {
        // resource name -> stream: the same-named XSDs of EntityFramework.dll (copied beside DRANOVIA)
        public static Func<string, Stream> XsdSource = XsdFromEf6;

        static Stream XsdFromEf6(string name)
        {
            // CodeBase: the original folder, also when the test runner shadow-copies the assembly
            string mappa = Path.GetDirectoryName(new Uri(typeof(MonoEdmFix).Assembly.CodeBase).LocalPath);
            var a = Assembly.LoadFrom(Path.Combine(mappa, "EntityFramework.dll"));
            return a.GetManifestResourceStream(name) ?? a.GetManifestResourceStream(name.Replace("System.Data.Resources.", "System.Data.Entity.Core.Resources."));
        }
        static bool done;

        public static void Apply()
        {
            if (done || Type.GetType("Mono.Runtime") == null) return;
            var asm = typeof(System.Data.Objects.ObjectContext).Assembly;
            if (asm.GetManifestResourceStream("System.Data.Resources.CSDLSchema_2.xsd") != null) { done = true; return; }

            const BindingFlags SF = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            Type helper = asm.GetType("System.Data.EntityModel.SchemaObjectModel.Schema+SomSchemaSetHelper", true);
            Type opt = asm.GetType("System.Data.EntityModel.SchemaObjectModel.SchemaDataModelOption", true);
            Type memoT = asm.GetType("System.Data.Common.Utils.Memoizer`2", true).MakeGenericType(opt, typeof(XmlSchemaSet));
            Type funcT = typeof(Func<,>).MakeGenericType(opt, typeof(XmlSchemaSet));
            MethodInfo compute = typeof(MonoEdmFix).GetMethod("Compute", SF).MakeGenericMethod(opt);
            Delegate del = Delegate.CreateDelegate(funcT, compute);
            object memo = Activator.CreateInstance(memoT, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { del, null }, null);
            helper.GetField("_cachedSchemaSets", SF).SetValue(null, memo);

            Type loader = asm.GetType("System.Data.Mapping.StorageMappingItemLoader", true);
            loader.GetField("s_mappingXmlSchema", SF).SetValue(null,
                Build("System.Data.Resources.CSMSL_1.xsd", "System.Data.Resources.CSMSL_2.xsd", "System.Data.Resources.CSMSL_3.xsd"));
            done = true;
        }

        static XmlSchemaSet Compute<T>(T option)
        {
            switch (Convert.ToInt32(option))
            {
                case 0: // EntityDataModel (CSDL)
                    return Build("System.Data.Resources.CodeGenerationSchema.xsd", "System.Data.Resources.AnnotationSchema.xsd",
                        "System.Data.Resources.CSDLSchema_1.xsd", "System.Data.Resources.CSDLSchema_1_1.xsd",
                        "System.Data.Resources.CSDLSchema_2.xsd", "System.Data.Resources.CSDLSchema_3.xsd");
                case 1: // ProviderDataModel (SSDL)
                    return Build("System.Data.Resources.EntityStoreSchemaGenerator.xsd", "System.Data.Resources.SSDLSchema.xsd",
                        "System.Data.Resources.SSDLSchema_2.xsd", "System.Data.Resources.SSDLSchema_3.xsd");
                default: // ProviderManifestModel
                    return Build("System.Data.Resources.ProviderServices.ProviderManifest.xsd");
            }
        }

        static XmlSchemaSet Build(params string[] names)
        {
            var set = new XmlSchemaSet();
            set.XmlResolver = null;
            if (XsdSource != null)
                foreach (string n in names)
                {
                    Stream s = XsdSource(n);
                    if (s == null) throw new InvalidOperationException("XSD resource not found: " + n);
                    using (s) set.Add(XmlSchema.Read(s, null));
                }
            set.Compile();
            return set;
        }
    }
}
