/*
 * Maps the program's own button, icon and result enums onto the standard WinForms MessageBox and
 * back, and adds shorthand helpers for error, warning, info and yes/no dialogs. Custom button
 * labels cannot be put on the standard buttons, so Show appends them to the text and reuses OK,
 * Yes/No or Yes/No/Cancel. It then reports the pressed button as CustomButton1–3. HourGlass sets a
 * wait cursor for the length of a using block and restores the previous cursor on disposal, and
 * MessageFilter lets every message through.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace DRANOVIA
{
    public enum MsgButtons { OK, OKCancel, YesNo, YesNoCancel, Custom1Button, Custom2Buttons, Custom3Buttons }

    public enum MsgBoxIcon { None, Information, Question, Exclamation, Error, Shield }

    public enum MsgBoxAnimateStyle { None, FadeIn, SlideDown, ZoomIn }

    /// <summary>
    /// CustomButton1–3 are returned only for the Custom* button sets, in the order OK or Yes, then
    /// No, then Cancel.
    /// </summary>
    public enum MsgBoxDialogResult { None, OK, Cancel, Yes, No, CustomButton1, CustomButton2, CustomButton3 }

    /// <summary>
    /// A program üzenetablakai a keretrendszer MessageBox-ára építve. Az egyedi gombok feliratai a szöveg alá kerülnek,
    /// a gombok sorrendben az Igen / Nem / Mégse gombokra.
    /// </summary>
    public static class MsgBox
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static MsgBoxDialogResult Show(string szoveg, string cim, MsgButtons gombok, MsgBoxIcon ikon, MessageBoxDefaultButton alapGomb,
            MsgBoxAnimateStyle animacio, string gomb1, string gomb2, string gomb3)
        {
            MessageBoxButtons mbGombok;
            switch (gombok)
            {
                case MsgButtons.OKCancel: mbGombok = MessageBoxButtons.OKCancel; break;
                case MsgButtons.YesNo: mbGombok = MessageBoxButtons.YesNo; break;
                case MsgButtons.YesNoCancel: mbGombok = MessageBoxButtons.YesNoCancel; break;
                case MsgButtons.Custom1Button: mbGombok = MessageBoxButtons.OK; szoveg += "\n\n[OK = " + gomb1 + "]"; break;
                // For example, Custom2Buttons with "Mentés" and "Eldobás" shows Yes/No with "[Igen
                // = Mentés, Nem = Eldobás]" under the text, and pressing Yes returns
                // CustomButton1.
                case MsgButtons.Custom2Buttons: mbGombok = MessageBoxButtons.YesNo; szoveg += "\n\n[Igen = " + gomb1 + ", Nem = " + gomb2 + "]"; break;
                case MsgButtons.Custom3Buttons: mbGombok = MessageBoxButtons.YesNoCancel; szoveg += "\n\n[Igen = " + gomb1 + ", Nem = " + gomb2 + ", Mégse = " + gomb3 + "]"; break;
                // OK and any value outside the cases above get a single OK button.
                default: mbGombok = MessageBoxButtons.OK; break;
            }
            MessageBoxIcon mbIkon;
            switch (ikon)
            {
                case MsgBoxIcon.Error: mbIkon = MessageBoxIcon.Error; break;
                case MsgBoxIcon.Exclamation: mbIkon = MessageBoxIcon.Exclamation; break;
                case MsgBoxIcon.Question: mbIkon = MessageBoxIcon.Question; break;
                case MsgBoxIcon.Information:
                // Shield has no counterpart in this mapping and is shown with the Information
                // icon.
                case MsgBoxIcon.Shield: mbIkon = MessageBoxIcon.Information; break;
                default: mbIkon = MessageBoxIcon.None; break;
            }
            // Decides whether a standard result is reported as itself or as the matching custom
            // button.
            bool egyedi = gombok == MsgButtons.Custom1Button || gombok == MsgButtons.Custom2Buttons || gombok == MsgButtons.Custom3Buttons;
            switch (MessageBox.Show(szoveg, cim, mbGombok, mbIkon, alapGomb))
            {
                case DialogResult.OK: return egyedi ? MsgBoxDialogResult.CustomButton1 : MsgBoxDialogResult.OK;
                case DialogResult.Yes: return egyedi ? MsgBoxDialogResult.CustomButton1 : MsgBoxDialogResult.Yes;
                case DialogResult.No: return egyedi ? MsgBoxDialogResult.CustomButton2 : MsgBoxDialogResult.No;
                case DialogResult.Cancel: return egyedi ? MsgBoxDialogResult.CustomButton3 : MsgBoxDialogResult.Cancel;
                // Any dialog result not listed above becomes None.
                default: return MsgBoxDialogResult.None;
            }
        }

        public static MsgBoxDialogResult Hiba(string szoveg, string cim)
        {
            return Show(szoveg, cim, MsgButtons.OK, MsgBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
        }

        /// <summary>
        /// A kivétel üzenetét a szöveg alá írja, és naplózza a kivételt.
        /// </summary>
        public static MsgBoxDialogResult Hiba(string szoveg, Exception ex)
        {
            // ex must not be null, because its Message is read after logging; the title is always
            // "Hiba!".
            log.Error(szoveg, ex);
            return Hiba(szoveg + "\n" + ex.Message, "Hiba!");
        }

        public static MsgBoxDialogResult Figyelmeztetes(string szoveg, string cim)
        {
            return Show(szoveg, cim, MsgButtons.OK, MsgBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
        }

        public static MsgBoxDialogResult Info(string szoveg, string cim)
        {
            return Show(szoveg, cim, MsgButtons.OK, MsgBoxIcon.Information, MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
        }

        /// <summary>
        /// Returns Yes or No; passing Button2 makes No the button that Enter selects.
        /// </summary>
        public static MsgBoxDialogResult Kerdes(string szoveg, string cim, MessageBoxDefaultButton alapGomb = MessageBoxDefaultButton.Button1)
        {
            return Show(szoveg, cim, MsgButtons.YesNo, MsgBoxIcon.Question, alapGomb, MsgBoxAnimateStyle.FadeIn, "", "", "");
        }
    }

    /// <summary>
    /// Homokóra kurzor, amíg az objektum nincs eldobva: using (new HourGlass()) { ... }
    /// </summary>
    public class HourGlass : IDisposable
    {
        /// <summary>
        /// Holds the cursor that was in effect before construction, which Dispose puts back.
        /// </summary>
        private readonly Cursor elozo;

        public HourGlass()
        {
            elozo = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = elozo;
        }
    }

    /// <summary>
    /// Az alkalmazás üzenetszűrője; minden üzenetet továbbenged.
    /// </summary>
    public class MessageFilter : IMessageFilter
    {
        /// <summary>
        /// Returning false lets each message go on to its control; returning true would discard it.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            return false;
        }
    }
}
