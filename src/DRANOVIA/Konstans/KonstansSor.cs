/*
 * Wraps one row of constant table data as strings, with thin subclasses that only name the kind of
 * table.
 */
using System;
using System.Linq;

namespace DRANOVIA.Konstans
{
    /// <summary>
    /// A beágyazott CSV-kből olvasott törzsadat sor: a sor mezői sorrendben.
    /// </summary>
    public class KonstansSor
    {
        public string[] Mezok { get; private set; }

        public KonstansSor(Array sor)
        {
            // Elements are taken in enumeration order; null stays null and anything else becomes
            // its ToString, so a number 1 gives "1".
            Mezok = sor.Cast<object>().Select(m => m == null ? null : m.ToString()).ToArray();
        }
    }

    public class AdatImport : KonstansSor { public AdatImport(Array sor) : base(sor) { } }

    public class Kozterulet : KonstansSor { public Kozterulet(Array sor) : base(sor) { } }

    public class Iranyitoszam : KonstansSor { public Iranyitoszam(Array sor) : base(sor) { } }

    public class TelepulesAzonosito : KonstansSor { public TelepulesAzonosito(Array sor) : base(sor) { } }

    public class Orszag : KonstansSor { public Orszag(Array sor) : base(sor) { } }
}
