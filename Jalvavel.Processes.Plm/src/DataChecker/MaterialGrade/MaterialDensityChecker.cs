/*
 * Finds every material whose density is zero or below and logs a warning for each one. In
 * correction mode it also sets that density to 7.85, adds a matprofupd row for the material, and
 * saves both tables together at the end. OnRun loads the material table and walks it by index,
 * using NbProcessed as both the row cursor and the progress count. In correction mode it first
 * loads the matprofupd table and attaches both tables to one SP_Database. Cancelling returns
 * before the save, so no correction is written; any exception is logged and the run is reported
 * through OnAborted.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Matprofupd;
using NormeLin.Base.Material;
using System;

namespace Jalvavel.Processes.Plm.DataChecker.MaterialGrade
{
    [ApplicationProcessDescription("Nuance", "Densite", true, true)]
    public class MaterialDensityChecker : DataCheckerProcess
    {
        public override string Name => global::abc.lch(72748);

        public override string Text => global::abc.lch(72755);

        private Material_Table _materialTable;
        /// <summary>
        /// Loaded only in correction mode and read only inside correction branches, so it stays
        /// null during a check run.
        /// </summary>
        private Matprofupd_Table _matprofupdTable;

        public MaterialDensityChecker() : base()
        { }

        string GetProgressMessage() => string.Format(global::abc.lch(70608), NbProcessed, NbTotal);

        protected override void OnRun(RunParam<object, object> param)
        {
            // Counts flagged materials in both modes, so the final summary reports the same number
            // whether or not anything was changed.
            int matToUpdate = 0;

            ApplicationProcessDescriptionAttribute attribute = ApplicationProcessTools.GetDescription(GetType());
            OnStarted(string.Format(global::abc.lch(70638),
                attribute.Category.TradWord(),
                attribute.DisplayName.TradWord()));

            try
            {
                OnInitializing(global::abc.lch(70651).TradWord());
                _materialTable = Material_Factory.GetAll();

                // Throwing here lands in the catch block below, which logs the error and aborts
                // the run instead of looping over nothing.
                if (_materialTable is null)
                {
                    throw new ArgumentNullException(global::abc.lch(70530));
                }

                // Left null in check mode, so the db?.Save call after the loop writes nothing.
                NormeLin.SP_Database db = null;
                if (Mode == DataCheckerMode.Correction)
                {
                    _matprofupdTable = Matprofupd_Factory.GetAll();
                    db = new NormeLin.SP_Database();
                    db.Add(_materialTable);
                    db.Add(_matprofupdTable);
                }

                NbTotal = _materialTable.Count;
                NbProcessed = 0;

                // With three rows, NbProcessed takes the values 0, 1 and 2 as an index and ends at
                // 3, the total shown in the last progress message.
                while (NbProcessed < NbTotal)
                {
                    // recupère la ligne de la matière à traiter
                    Material_Row material = _materialTable[NbProcessed];

                    if (material.MAT_DENS.ToDouble() <= 0.00d)
                    {
                        OnLog(LogEventType.Warning,
                            material.MAT_NAM.ToString().PadRight(31) + global::abc.lch(70544) + global::abc.lch(70549).TradWord() + ":" +
                            (material.MAT_DENS.IsNullOrDbNull() ? global::abc.lch(70561) : material.MAT_DENS.ToStringValue()), "");

                        matToUpdate++;

                        if (Mode == DataCheckerMode.Correction)
                        {
                            // The same fixed value is written for every flagged material, whatever
                            // its previous density was.
                            material.MAT_DENS = 7.85d;

                            // A new matprofupd row is added only when the filter built from this
                            // material's id finds no existing one.
                            if (_matprofupdTable.SelectDataRows(global::abc.lch(70566) + material.MAT_ID?.ToString()).Length == 0)
                            {
                                Matprofupd_Row matProfUpd = new Matprofupd_Row(_matprofupdTable.GetTable())
                                {
                                    MAT_ID = material.MAT_ID,
                                    CPY_ID = CurrentCompany.ID,
                                    MPU_PDS = 1
                                };
                                _matprofupdTable.NewRow(matProfUpd);
                            }

                            OnWorking(material.MAT_NAM.ToString().PadRight(31) + global::abc.lch(70544) + global::abc.lch(70549).TradWord() + ":" + material.MAT_DENS.ToString() + global::abc.lch(70576));
                        }

                    }

                    int operation = NbProcessed;
                    NbProcessed = operation + 1;
                    OnProgressChanged(-1, GetProgressMessage());
                    // Cancel is checked after each row is counted, and returning here skips both
                    // the save and the summary.
                    if (Cancel)
                    {
                        OnLog(LogEventType.Information, Text + global::abc.lch(70581));
                        OnCancelled();
                        return;
                    }
                }

                db?.Save();

                OnWorking(global::abc.lch(70488) + matToUpdate.ToString() + global::abc.lch(70494)
                    + (Mode == DataCheckerMode.Check ? global::abc.lch(70515).TradWord() : global::abc.lch(70504).TradWord()));

                OnCompleted(global::abc.lch(70427).TradWord());
            }
            catch (Exception ex)
            {
                OnLog(ex, global::abc.lch(70457) + Name + global::abc.lch(70370));
                OnAborted(ex);
            }
        }
    }
}
