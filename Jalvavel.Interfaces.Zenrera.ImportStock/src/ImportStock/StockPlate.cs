/*
 * Holds one stock plate taken from a split text record and can write it back as a semicolon-joined
 * line.
 */
using System;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Plm;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Interfaces.Zenrera.ImportStock
{
    public class StockPlate
    {
        public bool sel;
        public string prf;
        public string mat;
        public double len;
        public double wdt;
        public double thk;
        public int qty;
        public string com;
        public string dorrevik;
        public string bradavan;

        /// <summary>
        /// Expects at least nine fields in the order profile, material, length, width, thickness,
        /// quantity and three text fields. Length, width and thickness are parsed with the
        /// invariant culture, so they use a decimal point. Too short an array throws
        /// IndexOutOfRangeException, and unparsable numbers throw FormatException.
        /// </summary>
        public StockPlate(string[] field)
        {
            sel = false;
            prf = field[0];
            thk = Convert.ToDouble(field[4], System.Globalization.CultureInfo.InvariantCulture);
            mat = field[1];
            len = Convert.ToDouble(field[2], System.Globalization.CultureInfo.InvariantCulture); ;
            wdt = Convert.ToDouble(field[3], System.Globalization.CultureInfo.InvariantCulture); ;
            qty = Convert.ToInt32(field[5]);
            com = field[6];
            dorrevik = field[7];
            bradavan = field[8];
        }

        public override string ToString()
        {
            // Thickness comes second here, although it is the fifth field on input, and the
            // numbers are formatted with the current culture.
            return prf + ";" + thk + ";" + mat + ";" + len + ";" + wdt + ";" + qty + ";" + com + ";" + dorrevik + ";" + bradavan;
        }
    }
}
