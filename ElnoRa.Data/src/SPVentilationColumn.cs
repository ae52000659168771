/*
 * Stores one breakdown column's settings behind plain get/set properties; the three-argument
 * constructor also fills the title by looking up a description for the table and column pair and
 * passing it through translation.
 */
using System;
using Core = ValvoNia;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using ZalneBex.Enums;

namespace ElnoRa.Data
{
    /// <summary>
    /// Definition of one breakdown column: source table and field, width, and an optional running
    /// total.
    /// </summary>
    public  class SPVentilationColumn
    {
        /// <summary>
        /// Name of the source field; together with _table it keys the title lookup in the
        /// three-argument constructor.
        /// </summary>
        string _datacolumn;
        string _table;
        string _titre;
        bool _calctotal;
        int _width;
        /// <summary>
        /// Starts at zero; this class never adds to it, so callers accumulate through Total.
        /// </summary>
        double _total;
        bool _autoTraduction;

        public string DataColumn
        {
            get { return _datacolumn; }
            set { _datacolumn = value; }
        }
        public string Table
        {
            get { return _table; }
            set {_table = value; }
        }
        public string Titre
        {
            get { return _titre; }
            set { _titre = value; }
        }
        public bool CalcTotal
        {
            get { return _calctotal; }
            set { _calctotal = value; }
        }
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public double Total
        {
            get { return _total; }
            set { _total = value; }
        }
        public bool AutoTrad
        {
            get { return _autoTraduction; }
            set { _autoTraduction = value; }
        }

        public SPVentilationColumn()
            : base()
        {
            // Width defaults to 100 unless set later.
            _width = 100;
        }
        /// <summary>
        /// Chains to the default constructor so the width is 100 before the other fields are set;
        /// the title lookup trims the raw description before translating it and trims the
        /// translated word again.
        /// </summary>
        public SPVentilationColumn(string column, string table, bool calctotal)
            : this()
        {
            _datacolumn = column;
            _table = table;
            _calctotal = calctotal;
            // Only the title is derived; with an empty table or column it stays null.
            if (column != string.Empty && table != string.Empty)
                _titre = Core.Base.Traduction.TradWord(SP_Traduction.GetDescriptionForTableColonne(table, column, 0).Trim()).Trim();
        }
    }
}
