/*
 * Carries the DataRow of a clicked ventilation row to event subscribers.
 */
using System;
using System.Data;

namespace ElnoRa.Data
{
    public class SPVentilationRowClicEventArgs : EventArgs
    {
        private DataRow _row;

        public DataRow Row
        {
            get
            {
                return _row;
            }
        }


        /// <summary>
        /// The row is stored as given, null included, and cannot be replaced afterwards.
        /// </summary>
        public SPVentilationRowClicEventArgs(DataRow row)
        {
            _row = row;
        }
    }
}
