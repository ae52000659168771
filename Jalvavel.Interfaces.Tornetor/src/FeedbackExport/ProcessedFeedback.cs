/*
 * Models one processed-feedback row per FeedbackExportElement and renders it as SQL INSERT text
 * for the feedback table, escaping quotes and formatting numbers under the invariant culture.
 * FeedbackExportData is a list of such rows, and HasValidData only tests that it is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Jalvavel.Interfaces.Tornetor.FeedbackExport
{
    class FeedbackExportElement
    {
        private string date;
        private string prog;
        private int qty;
        private string comm;
        private string riga;
        private double shee;
        private double part;
        private double rema;
        private string spesa;
        private string mate;
        private int pezza;
        private int temp;
        private string flag;


        public string Date { get => date; set => date = value; }        
        public string Prog { get => prog; set => prog = value; }        
        public int Qty { get => qty; set => qty = value; }        
        public string Comm { get => comm; set => comm = value; }        
        public string Riga { get => riga; set => riga = value; }        
        public double Shee { get => shee; set => shee = value; }        
        public double Part { get => part; set => part = value; }        
        public double Rema { get => rema; set => rema = value; }        
        public string Spesa { get => spesa; set => spesa = value; }        
        public string Mate { get => mate; set => mate = value; }        
        public int Pezza { get => pezza; set => pezza = value; }        
        public int Temp { get => temp; set => temp = value; }        
        public string Flag { get => flag; set => flag = value; }

        /// <summary>
        /// Empty strings and zeros let an unfilled row still format into a complete statement.
        /// </summary>
        public FeedbackExportElement()
        {
            Date = string.Empty;
            Prog = string.Empty;
            Qty = 0;
            Comm = string.Empty;
            Riga = string.Empty;
            Shee = 0;
            Part = 0;
            Rema = 0;
            Spesa = string.Empty;
            Mate = string.Empty;
            Pezza = 0;
            Temp = 0;
            Flag = string.Empty;            
        }

        /// <summary>
        /// Same quote doubling as the nesting record: a comm value of A'B becomes A''B, and null is
        /// formatted as empty.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        public string CreateINSERTStatement()
        {
            // The flag column always receives the literal Done, so twelve arguments fill
            // placeholders {0} to {11}; Pezza and Temp sit inside quotes while Qty, Shee, Part and
            // Rema do not.
            string insert = @"INSERT INTO feedback (date, prog, qty, comm, riga, shee, part, rema, spesa, mate, pezza, temp, flag) VALUES ('{0}', '{1}', {2}, '{3}', '{4}', {5}, {6}, {7}, '{8}', '{9}', '{10}', '{11}','Done')";
            // With the invariant culture a Shee of 12.75 is written 12.75, keeping the
            // comma-separated VALUES list intact on any system locale.
            return string.Format(CultureInfo.InvariantCulture, insert, Escape(Date), Escape(Prog), Qty, Escape(Comm), Escape(Riga), Shee, Part, Rema, Escape(Spesa), Escape(Mate), Pezza, Temp);
        }
    }

    class FeedbackExportData : List<FeedbackExportElement>
    {
        public FeedbackExportData()
        {

        }

        /// <summary>
        /// Counts rows only; an empty list returns false.
        /// </summary>
        public bool HasValidData()
        {
            return this.Count > 0;
        }
    }
}
