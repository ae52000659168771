using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Bravedex.ExportDivalto
{
    /// <summary>
    /// Classe ExportObjProRataDivision
    /// </summary>
    class ExportObjProRataDivision
    {
        private double tmpTotalTime = 0;
        private Dictionary<string, ExportObjProRataDivisionElement> dctProRata = new Dictionary<string, ExportObjProRataDivisionElement>();  //key è la data (convertita in string con convertitore standard)
        private DateTime tmpCurrentDate = DateTime.Now;
        private Dictionary<string, int> dctPrjQty = new Dictionary<string, int>();

        #region costruttore
        /// <summary>
        /// Metodo costruttore della classe ExportObjProRataDivision
        /// </summary>        
        public ExportObjProRataDivision()
        {
            
        }

        /// <summary>
        /// Splits totalTime across the keys stored for this date's "yyyy-MM-dd" text in proportion
        /// to their recorded times. Returns an empty dictionary when that text has no entry.
        /// </summary>
        public Dictionary<string, double> GetProRata4Operator(DateTime date, double totalTime)
        {
            Dictionary<string, double> hrValues = new Dictionary<string, double>();                     //Dictionary contenente le key: nome operatore e come value il tempo impiegato dall'operatore.
            Dictionary<string, double> prcValues = new Dictionary<string, double>();                    //Dictionary contenente le key: nome operatore e come value la percentuale buona in riferimento alla ripartizione delle ore lavorative.
            if (dctProRata.ContainsKey(date.ToString("yyyy-MM-dd")) == false)
            {
                return hrValues;
            }

            dctProRata[date.ToString("yyyy-MM-dd")].FillDictionaryWithPercentage(prcValues);


            foreach(KeyValuePair<string, double> val in prcValues)
            {
                // Converts a percentage back to hours, e.g. 8 hours at 75 gives 6.
                double calcVal = Math.Round((totalTime * val.Value) / 100, 2);
                hrValues.Add(val.Key, calcVal);
            }

            return hrValues;
        }

        /// <summary>
        /// Opens a batch for one date and time. Follow it with AddProject calls and close it with
        /// EndProcedure.
        /// </summary>
        public void BeginProcedure(DateTime date, double totalTime)
        {
            tmpCurrentDate = date;
            tmpTotalTime = totalTime;
        }

        /// <summary>
        /// The key joins both names with the "|$|" separator. Repeated pairs add their quantities
        /// together.
        /// </summary>
        public void AddProject(string comNam, string dwgNam, int qty)
        {
            string key;
            key = comNam + @"|$|" + dwgNam;
            if (dctPrjQty.ContainsKey(key) == false)
            {
                dctPrjQty.Add(key, qty);
            }
            else
            {
                dctPrjQty[key] += qty;
            }
        }

        /// <summary>
        /// Returns false and keeps the pending state when there are no projects or no positive
        /// time. Otherwise it spreads the time across the projects by quantity, e.g. 8 hours over
        /// quantities 3 and 1 gives 6 and 2. Results are added to any earlier batch of the same day,
        /// which GetProRata4Operator reads by its date.
        /// </summary>
        public bool EndProcedure()
        {
            if (dctPrjQty.Count == 0 || tmpTotalTime <= 0)
            {
                return false;
            }

            if (dctProRata.ContainsKey(tmpCurrentDate.ToString("yyyy-MM-dd")) == false)
            {
                dctProRata.Add(tmpCurrentDate.ToString("yyyy-MM-dd"), new ExportObjProRataDivisionElement());
            }
            ExportObjProRataDivisionElement elem = dctProRata[tmpCurrentDate.ToString("yyyy-MM-dd")];
            int sumOfPopQty = 0;
            foreach (KeyValuePair<string, int> kVal in dctPrjQty)
            {
                sumOfPopQty += kVal.Value;
            }

            foreach (KeyValuePair<string, int> kVal in dctPrjQty)
            {
                // Assumes the quantities sum to more than zero; a zero sum makes the result
                // infinite or NaN.
                double proRataVal = (tmpTotalTime / sumOfPopQty) * kVal.Value;
                if (elem.ContainsKey(kVal.Key) == false)
                {
                    elem.Add(kVal.Key, proRataVal);
                }
                else
                {
                    elem[kVal.Key] += proRataVal;
                }
            }
            // Resets the batch state so the next BeginProcedure starts empty.
            tmpCurrentDate = DateTime.Now;
            tmpTotalTime = 0;
            dctPrjQty.Clear();
            return true;
        }
        #endregion


    }

}
