using System;
using System.Drawing.Design;
using NormeLin.Base;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;

namespace Jalvavel.Forms.Base.Helper
{
    public static class SoftwareHelper
    {

        public enum SoftwareName
        {
            Undefined = 0,
            Solrozo = 1,
            // Other-version member the PLM main window (184's SelbeRelPlm) records its own use under; own value (chosen).
            Plm = 2
        }

        /// <summary>
        /// Returns false for Undefined and for any exception, which is logged with its message and
        /// never rethrown to the caller.
        /// </summary>
        public static bool UpdateSoftwareData(SoftwareName softwareName, NormeLin.SP_Database spDatabase)
        {
            bool b = false;
            try
            {
                // Only Solrozo has an updater; other values fall through with false.
                switch (softwareName)
                {
                    case SoftwareName.Solrozo:
                        b = SoftwareHelperSolrozo.UpdateSoftwareDataSolrozo(spDatabase);
                        break;
                }
                return b;
            }
            catch (Exception ex) { Log.WriteLog(LogEventType.Error, "SoftwareHelper.UpdateSoftwardData", softwareName.ToString() + ": method failed, error : " + ex.Message); }
            return b;
        }
        
    }
}
