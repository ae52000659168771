/*
 * Carries one cell's row and column indexes to a value request; the length is -1 and the profile
 * strings are empty unless set.
 */
using System;

namespace ElnoRa.Data
{
    public class GetCellValueEvent : EventArgs
    {
        public int RowIndex;
        public int ColIndex;

        public double BizLen = -1;
        public string PrfCat = "";
        public string PrfPrefix = "";
    }
}
