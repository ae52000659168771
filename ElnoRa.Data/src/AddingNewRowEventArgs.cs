/*
 * Event data that carries a table, an id and a name fixed at construction, plus a row that event
 * handlers can assign.
 */
using System;
using NormeLin;
namespace ElnoRa.Data
{
    public class AddingNewRowEventArgs : EventArgs
    {
        private SOLVEVAN_Table _Table;
        public NormeLin.SOLVEVAN_Table Table { get { return _Table; } }
        private int _Id = -1;
        public int Id { get { return _Id; } }
        private string _Name = string.Empty;
        public string Name { get { return _Name; } }
        private Row _NewRow;
        /// <summary>
        /// This is the only writable member, and it stays null unless a handler sets it.
        /// </summary>
        public Row NewRow { get { return _NewRow; } set { _NewRow = value; } }
        public AddingNewRowEventArgs(SOLVEVAN_Table table, int id, string name)
        {
            _Table = table;
            _Id = id;
            _Name = name;
        }
    }
}
