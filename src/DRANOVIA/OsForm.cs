/*
 * Holds the window behaviour shared by the program's forms. It owns an error provider and a
 * tooltip in its own container, maps Esc, Ctrl+Enter and Enter to assigned buttons when key
 * handling is on, draws an optional border, and raises MegjelentEvent once the form has been
 * shown. A derived form sets BillentyukezelesOsFormon and the button properties in its
 * constructor. PopupFormBeallitas opens another OsForm over this one, either modally or not.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace DRANOVIA
{
    /// <summary>
    /// A program ablakainak közös őse: Esc / Ctrl+Enter / Enter gombkezelés, hiba- és tippjelző, keret,
    /// és a MegjelentEvent, amikor az ablak megjelent (az ablakok ebben töltik be az adataikat).
    /// </summary>
    public class OsForm : Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public enum MegjelenitesiMod { Nincs, Fentrol, Lentrol, Jobbrol, Balrol, Kozepen }

        public delegate void MegjelentEventHandler();
        public event MegjelentEventHandler MegjelentEvent;

        /// <summary>
        /// This container holds the error provider and the tooltip, so that Dispose releases them
        /// with the form; derived designer code keeps its own components container.
        /// </summary>
        private IContainer osComponents;
        protected ErrorProvider errorProviderAll;
        protected ToolTip toolTip;

        /// <summary>
        /// Igaz esetén az Esc, Ctrl+Enter és Enter billentyű megnyomja az EscGomb, CtrlEnterGomb, EnterGomb gombot.
        /// </summary>
        [Browsable(false)]
        public bool BillentyukezelesOsFormon { get; set; }
        [Browsable(false)]
        public Button EscGomb { get; set; }
        [Browsable(false)]
        public Button CtrlEnterGomb { get; set; }
        [Browsable(false)]
        public Button EnterGomb { get; set; }

        public MegjelenitesiMod Megjelenites { get; set; }
        public Color BorderColor { get; set; } = Color.Gray;
        public int BorderWidth { get; set; }

        public OsForm()
        {
            osComponents = new Container();
            errorProviderAll = new ErrorProvider(osComponents);
            toolTip = new ToolTip(osComponents);
            KeyPreview = true;
            Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Only exact key combinations match, so Shift+Enter or Ctrl+Esc trigger none of the three.
        /// A null, disabled or hidden button falls through to normal processing. Returning true
        /// after the click keeps the key from reaching the focused control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (BillentyukezelesOsFormon)
            {
                Button gomb = null;
                if (keyData == Keys.Escape) gomb = EscGomb;
                else if (keyData == (Keys.Control | Keys.Enter)) gomb = CtrlEnterGomb;
                else if (keyData == Keys.Enter) gomb = EnterGomb;
                if (gomb != null && gomb.Enabled && gomb.Visible)
                {
                    gomb.PerformClick();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// A vezérlő és gyermekei szövegmezőiben belépéskor kijelölődik a teljes szöveg.
        /// </summary>
        public void AltalanosEventekBeallitasa(Control vezerlo)
        {
            // Recurses into every child control, so text boxes inside panels or group boxes also
            // get the handler. Calling it twice on the same controls attaches the handler twice.
            foreach (Control c in vezerlo.Controls)
            {
                if (c is TextBox)
                {
                    c.Enter += (s, e) => ((TextBox)s).SelectAll();
                }
                AltalanosEventekBeallitasa(c);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Raised after the base call, so handlers run once the window is on screen; with no
            // subscriber nothing happens.
            MegjelentEvent?.Invoke();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The rectangle is inset by half the pen width so the stroke stays inside the client
            // area. For example, with BorderWidth 4 on a 300×200 client, it is drawn at (2,2) with
            // size 296×196. With an odd width such as 3, integer division gives an offset of 1.
            if (BorderWidth > 0)
            {
                using (Pen toll = new Pen(BorderColor, BorderWidth))
                {
                    e.Graphics.DrawRectangle(toll, BorderWidth / 2, BorderWidth / 2, ClientSize.Width - BorderWidth, ClientSize.Height - BorderWidth);
                }
            }
        }

        /// <summary>
        /// Megjeleníti a másik ablakot ez fölött: modalis esetén párbeszédként (a bezárásáig vár), különben csak megnyitja.
        /// </summary>
        public void PopupFormBeallitas(OsForm form, MegjelenitesiMod mod, bool modalis, bool kozepre)
        {
            form.Megjelenites = mod;
            form.StartPosition = kozepre ? FormStartPosition.CenterParent : FormStartPosition.Manual;
            if (!kozepre)
            {
                // Without centring, the popup opens at this form's top-left screen position.
                form.Location = Location;
            }
            log.Debug("Felugró ablak: " + form.Name);
            // ShowDialog returns only after the popup closes, so the caller can read its
            // DialogResult right after this call; Show returns at once.
            if (modalis)
            {
                form.ShowDialog(this);
            }
            else
            {
                form.Show(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the error provider and tooltip created in the constructor before the base
            // Form disposal runs.
            if (disposing && osComponents != null)
            {
                osComponents.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
