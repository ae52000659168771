/*
 * Helpers on the project factory that share one database connection pattern. One helper runs a
 * stored counter-restore command and reports success from its affected-row count. Two others add a
 * query fragment chosen by a numeric level to text that a caller builds up in a struct passed by
 * reference. A last helper builds a stored-procedure command without running it.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Data;

namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
    {
        #region SHIPMENT
        /// <summary>
        /// Returns true only when the command reports more than zero affected rows. A count of
        /// zero, or a negative count, gives false, so the caller learns whether the guarded update
        /// happened.
        /// </summary>
        public static bool TryRestoreShipmentAutoNumCounter(int comId, int expectedCurrentValue, int restoredValue, ConnectionFlavorBase cnxObject = null)
        {
            // With no connection passed, the main PLM connection is used, so callers can leave the
            // argument out.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            var cmdRestore = cnxObject.GetCommand("RestoreShipmentAutoNumCounter");
            cnxObject.AddIntParameter(cmdRestore, "RESTORED_VALUE", restoredValue);
            cnxObject.AddIntParameter(cmdRestore, "COM_ID", comId);
            cnxObject.AddIntParameter(cmdRestore, "EXPECTED_VALUE", expectedCurrentValue);
            return cnxObject.ExecDbCommandNonQuery(cmdRestore, false) > 0;
        }
        #endregion

        #region SUITE MASTERPROD
        /// <summary>
        /// Each named value after Undefined is its own power of two, so values can be combined with
        /// bitwise OR. For example, Drawing | Part gives 10, and either bit can still be tested
        /// alone.
        /// </summary>
        public enum ProdMonitorRegroup
        {
            Undefined = 0,
            Project = 1,
            Drawing = 2,
            Assembly = 4,
            Part = 8,
            // Other-version member that NormeLin.Plm's Fabjob_Factory groups the production monitor by; own value (chosen).
            Mef = 16,
            // Other-version members that NormeLin.Plm's Analysis factories (BilanAnalysis, AssemblyAnalysis) test; own bits (chosen).
            BetweenAll = 32,
            PartUnit = 64,
            // Other-version member that Jalvavel.Processes.Plm's BilanProductionLoader (082) groups the production monitor by; own bit (chosen).
            ByTeam = 128
        }

        /// <summary>
        /// Pairs a level id with the query text built so far. It is passed by ref so that appended
        /// text reaches the caller's copy.
        /// </summary>
        private struct MonitoringLevelRequest
        {
            public int bradavanIdlevel;
            public string request;
        }

        private static void AppendMonitoringLevelRequest(ref MonitoringLevelRequest a)
        {
            var bradavanIdlevel = a.bradavanIdlevel;

            // Level 0 adds Level0. Levels 1 and 12 both add Level12, 2 adds Level25, 3 adds
            // Level50 and 4 adds Level30. Any other level leaves the request unchanged. A null
            // request becomes just the fragment plus a newline.
            switch (bradavanIdlevel)
            {
                case 0:
                    a.request = a.request + Base.Properties.Resources.qrMonitoringLevel0  + Environment.NewLine;
                    return;
                case 1:
                case 12:
                    a.request = a.request + Base.Properties.Resources.qrMonitoringLevel12 + Environment.NewLine;
                    return;
                case 2:
                    a.request = a.request + Base.Properties.Resources.qrMonitoringLevel25 + Environment.NewLine;
                    return;
                case 3:
                    a.request = a.request + Base.Properties.Resources.qrMonitoringLevel50 + Environment.NewLine;
                    return;
                case 4:
                    a.request = a.request + Base.Properties.Resources.qrMonitoringLevel30 + Environment.NewLine;
                    return;
            }
        }
        #endregion

        #region SUITE MATERIEL
        private struct MaterielLevelRequest
        {
            public int bradavanIdlevel;
            public string request;
        }

        /// <summary>
        /// Levels 0 to 4 each add their own fragment and return. Levels 6, 9, 10 and 11 break out
        /// to the shared Level12 append below. Level 5, 7, 8 and any other value return with the
        /// text unchanged.
        /// </summary>
        private static void AppendMaterielLevelRequest(ref MaterielLevelRequest a)
        {
            switch (a.bradavanIdlevel)
            {
                case 0:
                    a.request = a.request + Base.Properties.Resources.qrMaterielLevel0 + Environment.NewLine;
                    return;
                case 1:
                    a.request = a.request + Base.Properties.Resources.qrMaterielLevel1 + Environment.NewLine;
                    return;
                case 2:
                    a.request = a.request + Base.Properties.Resources.qrMaterielLevel2 + Environment.NewLine;
                    return;
                case 3:
                    a.request = a.request + Base.Properties.Resources.qrMaterielLevel3 + Environment.NewLine;
                    return;
                case 4:
                    a.request = a.request + Base.Properties.Resources.qrMaterielLevel4 + Environment.NewLine;
                    return;
                case 6:
                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11:
                    break;
                case 5:
                    return;
                case 7:
                    return;
                case 8:
                    return;
                default:
                    return;
            }
            // Reached only through a break. For example, level 10 adds qrMaterielLevel12.
            a.request = a.request + Base.Properties.Resources.qrMaterielLevel12 + Environment.NewLine;
        }
        #endregion

        #region SUITE DISPATCHER
        /// <summary>
        /// The caller gets the command unexecuted and must run and dispose of it. The timeout is
        /// 300 seconds.
        /// </summary>
        private static System.Data.Common.DbCommand GetFindCadDispatchPendingCommand()
        {
            var cmdFind = ConnexionManager.PlmMain.GetCommand("FindCadDispatchPending");
            cmdFind.CommandTimeout = 300;
            cmdFind.CommandType = System.Data.CommandType.StoredProcedure;
            // MODE is bound to the source column "mode" with the Original row version, so its
            // value comes from a data row when a DataAdapter uses the command. PROJECT is fixed at
            // 1.
            ConnexionManager.PlmMain.AddParameter(cmdFind, "MODE", System.Data.DbType.Int32, "mode", System.Data.DataRowVersion.Original);
            ConnexionManager.PlmMain.AddParameter(cmdFind, "PROJECT", System.Data.DbType.Int32, (object)1);
            ConnexionManager.PlmMain.AddBooleanParameter(cmdFind, "USEERP", ValvoNia.Base.Param.Contract);
            return cmdFind;
        }
        #endregion
    }
}
