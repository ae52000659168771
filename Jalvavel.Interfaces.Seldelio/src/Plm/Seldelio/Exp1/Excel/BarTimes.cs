/*
 * Loads the operation durations for one mef id once. Select(barId) then groups that bar's rows
 * into a running total per Usinage value. Each time property adds up a fixed group of Usinage
 * values from those totals, so Select must have filled the dictionary before any property is read.
 * Selecting another bar replaces the totals, and the properties then report on the new bar.
 */
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp1.Excel
{
    internal class BarTimes
    {
        DataTable resultTable;
        /// <summary>
        /// Holds the total duration per Usinage for the bar most recently loaded by Select. The
        /// time properties read only this dictionary.
        /// </summary>
        Dictionary<Usinage, double> timesByUsinage;
        int barId;


        internal int BarId
        {
            get { return barId; }
            private set { barId = value; }
        }


        /// <summary>
        /// The coping group has six codes. A code that the bar does not use adds nothing.
        /// </summary>
        internal double CopingTime
        {
            get
            {
                List<Usinage> usinages = new List<ValvoNia.Base.Enums.Usinage>()
        {
          Usinage.Cop,
          Usinage.TIG,
          Usinage.CopHAZ,
          Usinage.DstY,
          Usinage.TIGInt,
          Usinage.DstX,
        };

                return CalcTimeByUsinages(usinages);
            }
        }


        /// <summary>
        /// The drilling group covers the drill codes and the tapping codes together.
        /// </summary>
        internal double DrillingTime
        {
            get
            {
                List<Usinage> usinages = new List<Usinage>
        {
          Usinage.Drill,
          Usinage.DrillMark,
          Usinage.DrillUnMark,
          Usinage.DrillNum,
          Usinage.DrillUnNum,
          Usinage.DrillUnque,
          Usinage.DrillUnMarkUnNum,
          Usinage.TapUnq,
          Usinage.TapUnMarkUnNum,
          Usinage.TapNumUnq,
          Usinage.TapUnNumUnq,
          Usinage.TapNum,
          Usinage.TapUnm,
        };
                return CalcTimeByUsinages(usinages);
            }
        }


        internal double CuttingTime
        {
            get
            {
                return CalcTimeByUsinages(
                  new List<Usinage>
                  {
                    Usinage.Lin,
                    Usinage.LinHaz,
                    Usinage.LinDim
                  }
                );
            }
        }


        internal double ScribingTime
        {
            get
            {
                return CalcTimeByUsinages(new List<Usinage> { Usinage.Marq, });
            }
        }


        internal BarTimes(int mefId)
        {
            resultTable = Data.Plm.NestBar.NestBar_Factory.GetBarTimes(mefId);
        }


        internal void Select(int barId)
        {
            // The totals are rebuilt only when the bar id changes. Repeated calls for the same bar
            // reuse the existing dictionary and skip the table query.
            if (BarId != barId)
            {
                BarId = barId;

                DataRow[] rows = resultTable.Select("NestBarId = " + barId.ToString());
                // A new dictionary is created on each rebuild, so no totals from the previous bar
                // carry over.
                timesByUsinage = new Dictionary<Usinage, double>();

                int i = 0;
                Usinage usinage;
                DataRow row;

                while (i < rows.Length)
                {
                    row = rows[i];
                    // The stored integer is cast straight to the enum, so its numbering must match
                    // the Usinage values.
                    usinage = (Usinage)row["Usinage"].ToInt32();

                    // Durations for the same Usinage add up. For example, two Drill rows of 2.5
                    // and 1.5 store Drill = 4.0.
                    if (!timesByUsinage.ContainsKey(usinage))
                        timesByUsinage.Add(usinage, row["duration"].ToDouble());
                    else timesByUsinage[usinage] += row["duration"].ToDouble();

                    i++;
                }
            }
        }


        /// <summary>
        /// Adds up the stored totals for the listed codes and skips any code with no entry. A bar
        /// with no rows, or with none of the listed codes, gives 0.
        /// </summary>
        double CalcTimeByUsinages(List<ValvoNia.Base.Enums.Usinage> usinages)
        {
            double result = 0;

            foreach (Usinage usinage in usinages)
                if (timesByUsinage.ContainsKey(usinage))
                    result = result + timesByUsinage[usinage];


            return result;
        }
    }
}
