using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRANOVIA.Tests
{
    /// <summary>
    /// Closes the modal windows that a test's path opens, and records the texts of the message boxes.
    /// </summary>
    public static class Dialogus
    {
        /// <summary>
        /// Runs the action; each message box that opens meanwhile is answered with valasz, each other modal form is
        /// handed to kezelo once (or cancelled when there is none).
        /// </summary>
        public static List<string> Bezar(Action muvelet, DialogResult valasz = DialogResult.OK, Action<Form> kezelo = null)
        {
            var szovegek = new List<string>();
            var kezelt = new HashSet<Form>();
            var idozito = new Timer { Interval = 100 };
            idozito.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !kezelt.Contains(f)).ToList())
                {
                    kezelt.Add(f);
                    FieldInfo szoveg = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (szoveg != null)
                    {
                        szovegek.Add((string)szoveg.GetValue(f));
                        f.DialogResult = valasz;
                    }
                    else if (kezelo != null)
                    {
                        kezelo(f);
                    }
                    else
                    {
                        f.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            idozito.Start();
            try
            {
                muvelet();
            }
            finally
            {
                idozito.Stop();
                idozito.Dispose();
            }
            return szovegek;
        }
    }
}
