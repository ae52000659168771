/*
 * Holds the hours accumulated per key for one day and converts them into percentage shares.
 * TotalTime is summed again on each read. FillDictionaryWithPercentage replaces the caller's
 * dictionary contents with each key's share of that total, rounded to two decimals.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Bravedex.ExportDivalto
{
#pragma warning disable CS1591
    #region Classe ExportObjProRataDivisionElement
    
    /// <summary>
    /// Classe ExportObjProRataDivisionElement
    /// </summary>
    class ExportObjProRataDivisionElement : Dictionary<string, double>
    {
        #region costruttore

        /// <summary>
        /// Metodo costruttore della classe ExportObjProRataDivisionElement
        /// </summary>        
        public ExportObjProRataDivisionElement()
        {
            
        }

        #endregion

        public double TotalTime
        {
            get
            {
                double total = 0;
                foreach(KeyValuePair<string, double> pair in this)
                {
                    total += pair.Value;
                }
                return total;
            }
        }

        public void FillDictionaryWithPercentage(Dictionary<string, double> dctPrc)
        {
            double total = TotalTime;


            dctPrc.Clear();
            foreach (KeyValuePair<string, double> pair in this)
            {
                // For example, 6 and 2 hours give 75 and 25, while three equal values give 33.33
                // each, summing to 99.99. A zero total gives 0 for every key instead of dividing
                // by zero.
                double val = total == 0 ? 0 : Math.Round(pair.Value * 100 / total, 2);
                dctPrc.Add(pair.Key, val);
            }
        }
    }

    #endregion
#pragma warning restore CS1591
}
