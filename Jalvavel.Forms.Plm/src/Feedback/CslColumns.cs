/*
 * Builds a fixed set of 71 read-only text box columns and appends them to a grid passed in by the
 * caller. The constructor does all the work. It creates each column and gathers them in an array
 * whose order sets their left-to-right position. It then marks every one read-only, widens the
 * first two, hides five, and hands the array to the grid in one AddRange call. The instance keeps
 * a field for each column, so code holding the object can reach a column by field rather than by
 * index. Nothing here sets header text, data property names or cell values, so the columns hold no
 * data until rows are filled.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using ElnoRa;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// Creating an instance is what configures the grid. Constructing it twice on the same grid
    /// appends a second set of 71 columns after the first.
    /// </summary>
    public class CslColumns
    {
        /// <summary>
        /// The grid is first dereferenced only at the final AddRange, so a null dgv throws there,
        /// after all 71 columns have been built and configured. Columns are appended after any the
        /// grid already holds: on an empty grid column1 lands at index 0 and column71 at index 70,
        /// but on a grid with 3 columns they land at 3 and 73.
        /// </summary>
        public CslColumns( SP_DataGridView dgv )
        {
            // Each field gets a fresh column that belongs to no grid yet. This matters because the
            // framework refuses to add a column that already belongs to another DataGridView.
            this.column1 = new DataGridViewTextBoxColumn();
            this.column2 = new DataGridViewTextBoxColumn();
            this.column3 = new DataGridViewTextBoxColumn();
            this.column4 = new DataGridViewTextBoxColumn();
            this.column5 = new DataGridViewTextBoxColumn();
            this.column6 = new DataGridViewTextBoxColumn();
            this.column7 = new DataGridViewTextBoxColumn();
            this.column8 = new DataGridViewTextBoxColumn();
            this.column9 = new DataGridViewTextBoxColumn();
            this.column10 = new DataGridViewTextBoxColumn();
            this.column11 = new DataGridViewTextBoxColumn();
            this.column12 = new DataGridViewTextBoxColumn();
            this.column13 = new DataGridViewTextBoxColumn();
            this.column14 = new DataGridViewTextBoxColumn();
            this.column15 = new DataGridViewTextBoxColumn();
            this.column16 = new DataGridViewTextBoxColumn();
            this.column17 = new DataGridViewTextBoxColumn();
            this.column18 = new DataGridViewTextBoxColumn();
            this.column19 = new DataGridViewTextBoxColumn();
            this.column20 = new DataGridViewTextBoxColumn();
            this.column21 = new DataGridViewTextBoxColumn();
            this.column22 = new DataGridViewTextBoxColumn();
            this.column23 = new DataGridViewTextBoxColumn();
            this.column24 = new DataGridViewTextBoxColumn();
            this.column25 = new DataGridViewTextBoxColumn();
            this.column26 = new DataGridViewTextBoxColumn();
            this.column27 = new DataGridViewTextBoxColumn();
            this.column28 = new DataGridViewTextBoxColumn();
            this.column29 = new DataGridViewTextBoxColumn();
            this.column30 = new DataGridViewTextBoxColumn();
            this.column31 = new DataGridViewTextBoxColumn();
            this.column32 = new DataGridViewTextBoxColumn();
            this.column33 = new DataGridViewTextBoxColumn();
            this.column34 = new DataGridViewTextBoxColumn();
            this.column35 = new DataGridViewTextBoxColumn();
            this.column36 = new DataGridViewTextBoxColumn();
            this.column37 = new DataGridViewTextBoxColumn();
            this.column38 = new DataGridViewTextBoxColumn();
            this.column39 = new DataGridViewTextBoxColumn();
            this.column40 = new DataGridViewTextBoxColumn();
            this.column41 = new DataGridViewTextBoxColumn();
            this.column42 = new DataGridViewTextBoxColumn();
            this.column43 = new DataGridViewTextBoxColumn();
            this.column44 = new DataGridViewTextBoxColumn();
            this.column45 = new DataGridViewTextBoxColumn();
            this.column46 = new DataGridViewTextBoxColumn();
            this.column47 = new DataGridViewTextBoxColumn();
            this.column48 = new DataGridViewTextBoxColumn();
            this.column49 = new DataGridViewTextBoxColumn();
            this.column50 = new DataGridViewTextBoxColumn();
            this.column51 = new DataGridViewTextBoxColumn();
            this.column52 = new DataGridViewTextBoxColumn();
            this.column53 = new DataGridViewTextBoxColumn();
            this.column54 = new DataGridViewTextBoxColumn();
            this.column55 = new DataGridViewTextBoxColumn();
            this.column56 = new DataGridViewTextBoxColumn();
            this.column57 = new DataGridViewTextBoxColumn();
            this.column58 = new DataGridViewTextBoxColumn();
            this.column59 = new DataGridViewTextBoxColumn();
            this.column60 = new DataGridViewTextBoxColumn();
            this.column61 = new DataGridViewTextBoxColumn();
            this.column62 = new DataGridViewTextBoxColumn();
            this.column63 = new DataGridViewTextBoxColumn();
            this.column64 = new DataGridViewTextBoxColumn();
            this.column65 = new DataGridViewTextBoxColumn();
            this.column66 = new DataGridViewTextBoxColumn();
            this.column67 = new DataGridViewTextBoxColumn();
            this.column68 = new DataGridViewTextBoxColumn();
            this.column69 = new DataGridViewTextBoxColumn();
            this.column70 = new DataGridViewTextBoxColumn();
            this.column71 = new DataGridViewTextBoxColumn();

            // The order of this array is the order the grid receives, so moving an entry changes
            // both the column's display position and its index. Any lookup by position must follow
            // this order; for example, column4 sits at array index 3.
            DataGridViewColumn[] columns = new DataGridViewColumn[] {
                this.column1,
                this.column2,
                this.column3,
                this.column4,
                this.column5,
                this.column6,
                this.column7,
                this.column8,
                this.column9,
                this.column10,
                this.column11,
                this.column12,
                this.column13,
                this.column14,
                this.column15,
                this.column16,
                this.column17,
                this.column18,
                this.column19,
                this.column20,
                this.column21,
                this.column22,
                this.column23,
                this.column24,
                this.column25,
                this.column26,
                this.column27,
                this.column28,
                this.column29,
                this.column30,
                this.column31,
                this.column32,
                this.column33,
                this.column34,
                this.column35,
                this.column36,
                this.column37,
                this.column38,
                this.column39,
                this.column40,
                this.column41,
                this.column42,
                this.column43,
                this.column44,
                this.column45,
                this.column46,
                this.column47,
                this.column48,
                this.column49,
                this.column50,
                this.column51,
                this.column52,
                this.column53,
                this.column54,
                this.column55,
                this.column56,
                this.column57,
                this.column58,
                this.column59,
                this.column60,
                this.column61,
                this.column62,
                this.column63,
                this.column64,
                this.column65,
                this.column66,
                this.column67,
                this.column68,
                this.column69,
                this.column70,
                this.column71};

            // Every column in the array is made read-only. This stops users from editing cells
            // through the grid, while code can still assign cell values directly.
            foreach( DataGridViewColumn column in columns )
            {
                column.ReadOnly = true;
            }

            // Only the first two columns get an explicit width of 120 pixels. The remaining 69
            // keep the framework's default width unless the grid's autosize settings change it.
            this.column1.Width = 120;
            this.column2.Width = 120;

            // Five columns are hidden: column4 near the start, and the last four, column68 to
            // column71. On an empty grid they sit at indexes 3 and 67 to 70, leaving 66 visible
            // columns. Hidden columns stay in the collection, so their cells keep values that can
            // be read by index or by column even though users never see them.
            this.column4.Visible = false;
            this.column68.Visible = false;
            this.column69.Visible = false;
            this.column70.Visible = false;
            this.column71.Visible = false;

            // Every property is set before this single AddRange call, so the grid receives the
            // columns already configured. The array order becomes the column order, placed at the
            // end of the grid's existing collection.
            dgv.Columns.AddRange( columns );
        }

        #region definitions

        /// <summary>
        /// Each field holds a reference to a column the constructor added. The fields match the
        /// array one to one, so columnN sits at array index N minus one.
        /// </summary>
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private DataGridViewTextBoxColumn column9;
        private DataGridViewTextBoxColumn column10;
        private DataGridViewTextBoxColumn column11;
        private DataGridViewTextBoxColumn column12;
        private DataGridViewTextBoxColumn column13;
        private DataGridViewTextBoxColumn column14;
        private DataGridViewTextBoxColumn column15;
        private DataGridViewTextBoxColumn column16;
        private DataGridViewTextBoxColumn column17;
        private DataGridViewTextBoxColumn column18;
        private DataGridViewTextBoxColumn column19;
        private DataGridViewTextBoxColumn column20;
        private DataGridViewTextBoxColumn column21;
        private DataGridViewTextBoxColumn column22;
        private DataGridViewTextBoxColumn column23;
        private DataGridViewTextBoxColumn column24;
        private DataGridViewTextBoxColumn column25;
        private DataGridViewTextBoxColumn column26;
        private DataGridViewTextBoxColumn column27;
        private DataGridViewTextBoxColumn column28;
        private DataGridViewTextBoxColumn column29;
        private DataGridViewTextBoxColumn column30;
        private DataGridViewTextBoxColumn column31;
        private DataGridViewTextBoxColumn column32;
        private DataGridViewTextBoxColumn column33;
        private DataGridViewTextBoxColumn column34;
        private DataGridViewTextBoxColumn column35;
        private DataGridViewTextBoxColumn column36;
        private DataGridViewTextBoxColumn column37;
        private DataGridViewTextBoxColumn column38;
        private DataGridViewTextBoxColumn column39;
        private DataGridViewTextBoxColumn column40;
        private DataGridViewTextBoxColumn column41;
        private DataGridViewTextBoxColumn column42;
        private DataGridViewTextBoxColumn column43;
        private DataGridViewTextBoxColumn column44;
        private DataGridViewTextBoxColumn column45;
        private DataGridViewTextBoxColumn column46;
        private DataGridViewTextBoxColumn column47;
        private DataGridViewTextBoxColumn column48;
        private DataGridViewTextBoxColumn column49;
        private DataGridViewTextBoxColumn column50;
        private DataGridViewTextBoxColumn column51;
        private DataGridViewTextBoxColumn column52;
        private DataGridViewTextBoxColumn column53;
        private DataGridViewTextBoxColumn column54;
        private DataGridViewTextBoxColumn column55;
        private DataGridViewTextBoxColumn column56;
        private DataGridViewTextBoxColumn column57;
        private DataGridViewTextBoxColumn column58;
        private DataGridViewTextBoxColumn column59;
        private DataGridViewTextBoxColumn column60;
        private DataGridViewTextBoxColumn column61;
        private DataGridViewTextBoxColumn column62;
        private DataGridViewTextBoxColumn column63;
        private DataGridViewTextBoxColumn column64;
        private DataGridViewTextBoxColumn column65;
        private DataGridViewTextBoxColumn column66;
        private DataGridViewTextBoxColumn column67;
        /// <summary>
        /// column68 through column71 form the hidden tail of the set. A new column added after
        /// column71 in the array would be placed after these hidden ones rather than before them.
        /// </summary>
        private DataGridViewTextBoxColumn column68;
        private DataGridViewTextBoxColumn column69;
        private DataGridViewTextBoxColumn column70;
        private DataGridViewTextBoxColumn column71;

        #endregion
    }
}
