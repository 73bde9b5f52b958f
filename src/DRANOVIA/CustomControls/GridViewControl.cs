/*
 * Keeps the user's place in a grid across a data reload: call AllapotElmentese before the rows are
 * replaced and AllapotVisszatoltese after, which clamps the saved row and scroll position to the
 * new row count. It also raises the column-header double-click event itself when the base
 * control's double-click handling did not raise it.
 */
using System.Windows.Forms;

namespace DRANOVIA
{
    /// <summary>
    /// DataGridView, amely újratöltés előtt elmenti, utána visszaállítja az aktuális cellát és a görgetést.
    /// </summary>
    public class GridViewControl : DataGridView
    {
        /// <summary>
        /// A value of -1 means nothing was saved, and restore skips any index that is still -1.
        /// </summary>
        private int mentettSor = -1, mentettOszlop = -1, mentettElsoSor = -1;
        /// <summary>
        /// The header double-click override sets this flag, so OnMouseDoubleClick can tell whether
        /// the base control raised that event.
        /// </summary>
        private bool fejlecDuplaKattintasJelezve;

        public bool AtugorjaNemolvashatoCellakat { get; set; }
        public bool CheckBoxbolKiugrik { get; set; }
        public bool ComboBoxLenyilik { get; set; }
        public bool CsakSzamTipusuMezok { get; set; }
        public Button DuplaKattGomb { get; set; }
        public bool DynamicBackGround { get; set; }
        public ErrorProvider errorProvider { get; set; }
        public bool KeresesEngedelyezett { get; set; }
        public bool NemKellCombotNyitniLegkozelebb { get; set; }
        public bool UresCellabolEnterreKovetkezoCella { get; set; }

        protected override void OnColumnHeaderMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            fejlecDuplaKattintasJelezve = true;
            base.OnColumnHeaderMouseDoubleClick(e);
        }

        /// <summary>
        /// A Mono DataGridView-ja az oszlopfejlécen tett dupla kattintásra nem jelez ColumnHeaderMouseDoubleClick-et:
        /// ha az alap nem jelezte, itt jelezzük.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Clearing the flag before calling base keeps a flag left over from an earlier click
            // from suppressing the event.
            fejlecDuplaKattintasJelezve = false;
            base.OnMouseDoubleClick(e);
            HitTestInfo hely = HitTest(e.X, e.Y);
            if (!fejlecDuplaKattintasJelezve && hely.Type == DataGridViewHitTestType.ColumnHeader)
            {
                // Row index -1 marks the header, and the offsets are measured from the header
                // cell's edges: a click at X=130 in a column whose ColumnX is 100 gives 30.
                OnColumnHeaderMouseDoubleClick(new DataGridViewCellMouseEventArgs(hely.ColumnIndex, -1, e.X - hely.ColumnX, e.Y - hely.RowY, e));
            }
        }

        public void AllapotElmentese()
        {
            mentettSor = CurrentCell?.RowIndex ?? -1;
            mentettOszlop = CurrentCell?.ColumnIndex ?? -1;
            mentettElsoSor = FirstDisplayedScrollingRowIndex;
        }

        /// <summary>
        /// Visszaállítja az elmentett állapotot, amennyire az új sorok száma engedi.
        /// </summary>
        public void AllapotVisszatoltese()
        {
            if (RowCount == 0)
            {
                return;
            }
            if (mentettElsoSor >= 0)
            {
                // The saved row is clamped to the last row: a saved first row of 50 with only 20
                // rows now scrolls to 19.
                FirstDisplayedScrollingRowIndex = System.Math.Min(mentettElsoSor, RowCount - 1);
            }
            // The column must still exist and be visible, because DataGridView throws if
            // CurrentCell is set to a hidden cell.
            if (mentettSor >= 0 && mentettOszlop >= 0 && mentettOszlop < ColumnCount && Columns[mentettOszlop].Visible)
            {
                CurrentCell = this[mentettOszlop, System.Math.Min(mentettSor, RowCount - 1)];
            }
        }

        /// <summary>
        /// A szerkesztés alatt álló cella értékét véglegesíti.
        /// </summary>
        public void ValidateAllCell()
        {
            if (IsCurrentCellDirty)
            {
                // CommitEdit writes the edited value into the cell before EndEdit leaves edit
                // mode.
                CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            EndEdit();
        }
    }
}
