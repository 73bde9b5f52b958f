/*
 * A one-character text box that takes only I, N or space from the keyboard, with an optional
 * tooltip shown while it has focus.
 */
using System;
using System.Windows.Forms;

namespace DRANOVIA
{
    /// <summary>
    /// Egybetűs választó mező: I (igen) vagy N (nem). Az i/n billentyű beírja az értéket, a szóköz vált.
    /// </summary>
    public class ChooseBox : TextBox
    {
        public enum Ertekek { IN }
        public enum TooltipElhelyzese { Jobb, Lent }

        private readonly ToolTip tipp = new ToolTip();

        public Ertekek Erteke { get; set; }
        public TooltipElhelyzese ToolTipPosition { get; set; }
        public string ToolTipString { get; set; } = "";

        /// <summary>
        /// Igaz, ha az érték "I".
        /// </summary>
        public bool IGEN => Text == "I";

        public ChooseBox()
        {
            MaxLength = 1;
            Text = "N";
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = char.ToUpperInvariant(e.KeyChar);
            if (c == 'I' || c == 'N' || c == ' ')
            {
                Text = c == ' ' ? (IGEN ? "N" : "I") : c.ToString();
                SelectAll();
            }
            // Every printable key is marked handled so the base box never inserts it itself;
            // control keys such as Backspace still pass through.
            e.Handled = !char.IsControl(e.KeyChar);
            base.OnKeyPress(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (!String.IsNullOrEmpty(ToolTipString))
            {
                // Jobb places the tip at (Width, 0), beside the top right corner; Lent places it
                // at (0, Height), under the left edge.
                tipp.Show(ToolTipString, this, ToolTipPosition == TooltipElhelyzese.Jobb ? Width : 0, ToolTipPosition == TooltipElhelyzese.Jobb ? 0 : Height);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            tipp.Hide(this);
            base.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tipp.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
