/*
 * Holds one chassis record (sequence number, sales order and date) as strings, filled by Read from
 * one space-separated text line.
 */
using System;


namespace Jalvavel.Interfaces.Plm.Brararo.Entity
{
    public class EntityChassis
    {
        string seq_number;
        string sales_order;
        string date;

        public string Seq_number
        {
            get { return seq_number; }
            set { seq_number = value; }
        }
        public string Sales_order
        {
            get { return sales_order; }
            set { sales_order = value; }
        }
        public string Date
        {
            get { return date; }
            set { date = value; }
        }

        #region Constructor
        public EntityChassis()
        {
            seq_number = string.Empty;
            sales_order = string.Empty;
            date = string.Empty;
        }
        #endregion
        #region Public method
        public void Read(string Buffer)
        {
            // Split uses only the space character, so runs of spaces give empty tokens and tabs
            // stay inside tokens.
            string[] str_out = Buffer.Split(' ');
            // str_out2 is the same array as str_out, and the loop moves non-empty tokens to the
            // front; this works because k never passes the position being read.
            string[] str_out2 = str_out;
            int k = 0;

            foreach (string str in str_out)
            {
                if (str.Length > 0)
                {
                    str_out2[k] = str;
                    k++;
                }
            }
            // Exactly four tokens are needed and the first is ignored: for "C 12 SO7 D1" the
            // fields become "12", "SO7" and "D1", and any other count leaves the fields unchanged.
            if (k == 4)
            {
                seq_number = str_out2[1];
                sales_order = str_out2[2];
                date = str_out2[3];
            }
        }
        #endregion
    }
}
