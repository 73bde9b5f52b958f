/*
 * Drives the login dialog and the main form's activation and access-deletion menu items through
 * real modal dialogs. Text boxes are filled by private field name, and keys go through
 * OsForm.ProcessCmdKey via reflection. Kesobb queues each handler with BeginInvoke so it runs
 * inside the opened dialog's own message loop. Dialogus.Bezar wraps each action, and the test
 * asserts on the messages it returns.
 */
using NAVM2MCmd;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DRANOVIA.Tests
{
    /// <summary>
    /// Belépés, NAV M2M aktiválás és hozzáférés-törlés a főablak menüjéből, OsForm billentyűkezelése.
    /// </summary>
    public class FoFormTests
    {
        /// <summary>
        /// Looks up an instance field, public or not, on the object's runtime type.
        /// </summary>
        private static T Mezo<T>(object o, string nev) =>
            (T)o.GetType().GetField(nev, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>
        /// Sets the text of a named private text box on the form.
        /// </summary>
        private static void Ir(Form f, string mezo, string szoveg) => Mezo<TextBox>(f, mezo).Text = szoveg;

        /// <summary>Egy billentyű az OsForm billentyűkezelésén át.</summary>
        private static void Billentyu(Form f, Keys k) =>
            typeof(OsForm).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { new Message(), k });

        /// <summary>A megnyílt modális ablakot a saját üzenetciklusában kezeli (nem a Dialogus időzítőjében).</summary>
        private static Action<Form> Kesobb(Action<Form> muvelet) => f => f.BeginInvoke(new Action(() => muvelet(f)));

        /// <summary>
        /// A wrong password keeps the dialog open and shows exactly one message. The right password
        /// then closes it with OK and sets the global user. Escape alone closes it with Cancel and
        /// leaves no user.
        /// </summary>
        [Fact]
        public void Belepes_rossz_jelszo_uzenet_majd_jo_jelszo_Esc_megszakit()
        {
            using (new TesztKornyezet())
            {
                // Clearing the global user first makes the effect of the login visible.
                Globalis.Felhasznalo = null;
                DialogResult eredmeny = DialogResult.None;
                bool rosszJelszoUtanNyitva = false;
                var uzenetek = Dialogus.Bezar(() => { using (var b = new BelepesForm()) eredmeny = b.ShowDialog(); }, kezelo: Kesobb(f =>
                {
                    Ir(f, "felhasznaloTextBox", "admin");
                    Ir(f, "jelszoTextBox", "rossz");
                    Billentyu(f, Keys.Enter);
                    // Captured between the two attempts: after the failed one the dialog must
                    // still have no result and nobody may be logged in.
                    rosszJelszoUtanNyitva = f.DialogResult == DialogResult.None && Globalis.Felhasznalo == null;
                    Ir(f, "jelszoTextBox", "admin");
                    Billentyu(f, Keys.Enter);
                }));
                Assert.Equal(new[] { "Hibás felhasználónév vagy jelszó!" }, uzenetek);
                Assert.True(rosszJelszoUtanNyitva);
                Assert.Equal(DialogResult.OK, eredmeny);
                Assert.Equal("admin", Globalis.Felhasznalo.Nev);

                Globalis.Felhasznalo = null;
                Dialogus.Bezar(() => { using (var b = new BelepesForm()) eredmeny = b.ShowDialog(); }, kezelo: Kesobb(f => Billentyu(f, Keys.Escape)));
                Assert.Equal(DialogResult.Cancel, eredmeny);
                Assert.Null(Globalis.Felhasznalo);
            }
        }

        [Fact]
        public void Aktivalas_menubol_rossz_nonce_majd_jo_nonce_tarolja_torles_torli()
        {
            using (new TesztKornyezet())
            using (new M2MSzerver("m2mfelh;m2mjelszo;NONCE1;ELSO"))
            using (var fo = new FoForm())
            {
                // The handler closure captures nonce, so changing it before the second menu click
                // changes what the dialog receives.
                string nonce = "ROSSZ";
                Action<Form> kezelo = Kesobb(f =>
                {
                    // The handler runs for each opened form. The activation form gets the account
                    // data, and a password form, when it appears, gets the M2M password.
                    if (f is NAVM2MAktivalasForm)
                    {
                        Ir(f, "felhasznaloTextBox", "m2mfelh");
                        Ir(f, "nonceTextBox", nonce);
                        Ir(f, "kulcsTextBox", "ELSO");
                        Billentyu(f, Keys.Control | Keys.Enter);
                        // After a failed activation the form stays open, so Escape closes it and
                        // lets the menu click return.
                        if (!f.IsDisposed && f.DialogResult == DialogResult.None) Billentyu(f, Keys.Escape); // hiba után nyitva marad
                    }
                    else if (f is NAVM2MJelszoForm)
                    {
                        Ir(f, "FelhasznaloJelszoTextBox", "m2mjelszo");
                        Billentyu(f, Keys.Control | Keys.Enter);
                    }
                });
                // Returns an action that clicks the named menu item of the main form.
                Action menu(string nev) => () => Mezo<ToolStripMenuItem>(fo, nev).PerformClick();

                var uzenetek = Dialogus.Bezar(menu("aktivalasMenuItem"), kezelo: kezelo);
                // The single message ends with the server's error text.
                Assert.EndsWith("Érvénytelen vagy már beváltott nonce.", uzenetek.Single());
                Assert.False(NAVM2MCredentials.Aktivalt(Globalis.Felhasznalo.felhasznaloObjektum));

                nonce = "NONCE1";
                uzenetek = Dialogus.Bezar(menu("aktivalasMenuItem"), kezelo: kezelo);
                Assert.Equal(new[] { "A NAV M2M aktiválás sikerült, a hozzáférés tárolva." }, uzenetek);
                Assert.True(NAVM2MCredentials.Aktivalt(Globalis.Felhasznalo.felhasznaloObjektum));
                Assert.Equal("m2mfelh", NAVM2MCredentials.FelhasznaloNev(Globalis.Felhasznalo.felhasznaloObjektum));
                Assert.Equal("m2mjelszo", NAVM2MCredentials.FelhasznaloJelszo(Globalis.Felhasznalo.felhasznaloObjektum));
                // StartsWith is used because the stored key is ELSO followed by the part returned
                // at activation.
                Assert.StartsWith("ELSO", NAVM2MCredentials.AlairoKulcs(Globalis.Felhasznalo.felhasznaloObjektum));

                // Answering No to the confirmation keeps the access. Answering Yes removes it.
                Dialogus.Bezar(menu("hozzaferesTorlesMenuItem"), DialogResult.No);
                Assert.True(NAVM2MCredentials.Aktivalt(Globalis.Felhasznalo.felhasznaloObjektum));
                Dialogus.Bezar(menu("hozzaferesTorlesMenuItem"), DialogResult.Yes);
                Assert.False(NAVM2MCredentials.Aktivalt(Globalis.Felhasznalo.felhasznaloObjektum));
            }
        }
    }
}
