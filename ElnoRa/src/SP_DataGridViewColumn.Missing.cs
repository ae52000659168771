namespace ElnoRa
{
    public static partial class SP_DataGridViewColumn
    {
        // chosen: the field that 141's part tool grid's percentage bar (another version) reads and totals; no row of this version carries it
        public const string cFLD_PERCENT_PCE = "PERCENT_PCE";

        /// <summary>
        /// Another version's measure column by name, header and unit (112's plate scrap screen): bound to and named after
        /// the column, the header used as given, as the (name, header, unit, type, show unit) overload does.
        /// </summary>
        public static SPTextBoxMesureColumn AddTextBoxMesureColumn(string sNomColonne, string headerText, ValvoNia.Base.Enums.Unite unite)
        {
            return new SPTextBoxMesureColumn
            {
                DataPropertyName = sNomColonne,
                HeaderText = headerText,
                Name = sNomColonne,
                Unite = unite
            };
        }

        /// <summary>
        /// Another version's text column by name and value kind (053's stock column builders): a text column
        /// named after, bound to and headed by the translated column name, as the (name) SetColumn does;
        /// isText values are shown as typed, so the kind adds no check; 085's current-jobs list names the column alone.
        /// </summary>
        public static System.Windows.Forms.DataGridViewTextBoxColumn AddTextBoxColumn(string sNomColonne, SP_TypeCheck typeCheck = default)
        {
            var col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SetColumn(col, sNomColonne);
            return col;
        }
    }
}
