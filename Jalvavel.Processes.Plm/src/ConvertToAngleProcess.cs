/*
 * Runs BuildAngle on each PartView_Row passed in the process arguments, one row at a time, and
 * reports percentage progress as it goes. The Cancel flag is checked before each row, so stopping
 * takes effect between rows and never part-way through one.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin;
using NormeLin.Plm.PartView;

#endregion

namespace Jalvavel.Processes.Plm
{
    public class ConvertToAngleProcess :
        ApplicationProcess<List<PartView_Row>, Object>
    {
        #region Properties

        public override string Name
        {
            get { return "Convert To Angle"; }
        }

        public override string Text
        {
            get { return "Convert To Angle"; }
        }

        #endregion

        #region Constructors

        public ConvertToAngleProcess()
        {
        }

        #endregion

        #region Protected Methods

        protected override void OnRun(RunParam<List<PartView_Row>, object> param)
        {
            int prevProgress = 0 , progress;
            int i = 0;
            foreach(PartView_Row row in param.Args)
            {
                if (Cancel) break;

                // ottieni il valore corrente della percentuale
                progress = (int)Math.Round( ( (double)i / (double)param.Args.Count) * 100.0 );
                i++;

                OnInvokeMethod(() => row.PartViewTable.BuildAngle(row, false));
                // Only changes in the rounded percentage are reported, and since prevProgress
                // starts at 0 the first row's 0% is never sent.
                if (progress != prevProgress)
                {
                    prevProgress = progress;
                    OnProgressChanged(prevProgress, "", null);
                }
            }
        }

        #endregion
    }
}
