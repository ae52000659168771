/*
 * Builds the lookup commands for the form's filter boxes (thickness, nesting, bar type, phase and
 * job), each from the rows that GetRowsFilteredByOtherBoxes returns for that box, so the choices
 * in one box narrow the others. Each DoPostTransaction method sets ModeRequete on its box, gathers
 * distinct ids from one column chosen by GetType(), hands them to a factory that returns a
 * DbCommand, and then clears Requete. For Worktop, the phase and job boxes are filled from _phases
 * instead, and each is filtered by the selection in the other box. DoAutomaticOrreditTm decides
 * whether to try the single-piece editor from the entity type and _assemblyQuantity.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Nestbar_Type;
using NormeLin.Base.Profile;
using NormeLin.Plm.Job;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Phase;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        private void DoPostTransaction()
        {
            string column;

            // ModeRequete is set before the entity check, so for a type other than OF or Worktop
            // it stays true while Command and Requete are left unchanged.
            Form.dbstbThickness.ModeRequete = true;
            ProductionEntityType entityType;
            entityType = GetType();
            if (entityType == ProductionEntityType.OF)
                column = "JOB_ID";
            else if (entityType == ProductionEntityType.Worktop)
                column = "FAB_ID";
            else return;

            // A HashSet collapses repeated ids, so rows with ids 5, 5 and 8 give a list of two
            // ids.
            var ids = new HashSet<int>();

            var feedbacks = GetRowsFilteredByOtherBoxes(Form.dbstbThickness);

            if (feedbacks != null)
            {
                foreach (DataRow r in feedbacks)
                    ids.Add(r[column].ToInt32(0));
            }

            // Unlike the other boxes, Command is assigned even when no rows came back, and it then
            // gets an empty id list.
            Form.dbstbThickness.Command = Profile_Factory.GetCommandForIdList(ids.ToList(), false);
            Form.dbstbThickness.Requete = string.Empty;
        }

        private void DoPostTransactionNesting()
        {
            Form.dbstbNesting.ModeRequete = true;

            ProductionEntityType entityType;
            string column;

            // Worktop reads FAB_ID and Board reads PAN_ID. For any other type,
            // IgnoreUnsupportedEntityType decides whether to return quietly or throw.
            entityType = GetType();
            if (entityType == ProductionEntityType.Worktop)
                column = "FAB_ID";
            else if (entityType == ProductionEntityType.Board)
                column = "PAN_ID";
            else if (IgnoreUnsupportedEntityType())
                return;
            else
                throw new InvalidOperationException();

            var feedbacks = GetRowsFilteredByOtherBoxes(Form.dbstbNesting);

            if (feedbacks != null)
            {
                var ids = new HashSet<int>();
                foreach (DataRow r in feedbacks)
                    ids.Add(r[column].ToInt32(0));
                // Command changes only when rows were returned; with null the box keeps its
                // previous Command, but Requete is still cleared below.
                Form.dbstbNesting.Command = Nesting_Factory.GetCommandForIdList(ids.ToList());
            }

            Form.dbstbNesting.Requete = string.Empty;
        }

        private void DoPostTransactionBarType()
        {
            DataRow[] barTypAttached;
            string column;

            Form.dbstbBarTyp.ModeRequete = true;

            // The bar type box always keys on JOB_ID, whatever the entity type.
            column = "JOB_ID";

            barTypAttached = GetRowsFilteredByOtherBoxes(Form.dbstbBarTyp);

            if (barTypAttached != null)
            {
                var ids = new HashSet<int>();
                foreach (DataRow r in barTypAttached)
                    ids.Add(r[column].ToInt32(0));
                Form.dbstbBarTyp.Command = Nestbar_Type_Factory.CommandIdNamBarTypeForCompany(ids.ToList());
            }

            Form.dbstbBarTyp.Requete = string.Empty;
        }

        private void DoPostTransactionPhase()
        {
            ProductionEntityType entityType;
            Form.dbstbPhase.ModeRequete = true;

            // OF builds the command from the Fas_ID column of the filtered rows. Worktop takes it
            // from _phases. Any other type throws after ModeRequete has been set and before
            // Requete is cleared.
            entityType = GetType();
            if (entityType == ProductionEntityType.OF)
            {
                var feedbacks = GetRowsFilteredByOtherBoxes(Form.dbstbPhase);

                if (feedbacks != null)
                {
                    var ids = new HashSet<int>();
                    foreach (DataRow r in feedbacks)
                        ids.Add(r["Fas_ID"].ToInt32(0));
                    Form.dbstbPhase.Command = Phase_Factory.GetCommandForIdList(ids.ToList());
                }
            }
            else if (entityType == ProductionEntityType.Worktop)
            {
                Form.dbstbPhase.Command = DoPostTransactionPhasePreviousFabCommand();
            }
            else throw new ArgumentOutOfRangeException("Invalid entity type");

            Form.dbstbPhase.Requete = string.Empty;
        }

        private void DoPostTransactionJob()
        {
            string column;
            ProductionEntityType entityType;

            Form.dbstbJob.ModeRequete = true;

            // This mirrors DoPostTransactionPhase: OF uses JOB_ID from the filtered rows, Worktop
            // uses _phases, and any other type throws.
            entityType = GetType();
            if (entityType == ProductionEntityType.OF)
            {
                column = "JOB_ID";

                var feedbacks = GetRowsFilteredByOtherBoxes(Form.dbstbJob);

                if (feedbacks != null)
                {
                    var ids = new HashSet<int>();
                    foreach (DataRow r in feedbacks)
                        ids.Add(r[column].ToInt32(0));
                    Form.dbstbJob.Command = Job_Factory.GetCommandForIdList(ids.ToList());
                }
            }
            else if (entityType == ProductionEntityType.Worktop)
            {
                Form.dbstbJob.Command = DoPostTransactionJobGetPreviousPanCommand();
            }
            else throw new ArgumentOutOfRangeException("Invalid entity type");

            Form.dbstbJob.Requete = string.Empty;
        }

        private DbCommand DoPostTransactionPhasePreviousFabCommand()
        {
            IEnumerable<TabGenericStringStringString> tabGenericStringStringStrings = new List<TabGenericStringStringString>();

            // RecordAutoPhase runs before _phases is read.
            RecordAutoPhase();

            if (_phases != null && _phases.Count > 0)
            {
                var conditions = new List<Func<Phase_Row, bool>>();
                // A phase is kept only if its FAS_ID is positive and, once a job is chosen in
                // dbstbJob (a key value and non-empty text), its JOB_ID matches that job.
                conditions.Add(bar => bar.FAS_ID.ToInt32(0) > 0);

                if (Form.dbstbJob.ValeurCleInt != null && Form.dbstbJob.Text.Length > 0)
                    conditions.Add(bar => bar.JOB_ID.ToInt32(0) == Form.dbstbJob.ValeurCleInt.ToInt32(0));

                // The query is deferred, so the conditions, including the current dbstbJob value,
                // are evaluated when AddGenericListParameter enumerates it. Distinct acts on (id,
                // name) pairs: rows (7, Cut), (7, Cut) and (9, Weld) give the two entries "7" and
                // "9", each with an empty third field.
                tabGenericStringStringStrings =
                    _phases.Where(bar => conditions.All(c => c.Invoke(bar))).Select(bar => Tuple.Create(bar.FAS_ID.ToInt32(0), ((object)bar.FAS_NAM).ToString()))
                        .Distinct()
                        .Select(paj => new TabGenericStringStringString(paj.Item1.ToString(), paj.Item2, string.Empty));
            }
            // Even when _phases is null or empty, the procedure still runs, with an empty "@Ids" list.
            var pfce = ConnexionManager.PlmMain.GetCommand(
                "Phase_GetByTabGeneric");
            ConnexionManager.PlmMain.AddGenericListParameter(pfce, "@Ids",
                tabGenericStringStringStrings);

            return pfce;
        }

        private DbCommand DoPostTransactionJobGetPreviousPanCommand()
        {
            IEnumerable<TabGenericStringStringString> tabGenericStringStringStrings = new List<TabGenericStringStringString>();
            RecordAutoPhase();
            if (_phases != null && _phases.Count > 0)
            {
                var conditions = new List<Func<Phase_Row, bool>>();
                // This is the counterpart of the phase command. It keeps rows with a positive
                // JOB_ID and, when a phase is chosen in dbstbPhase, only rows with that FAS_ID,
                // then sends the distinct (JOB_ID, JOB_NAM) pairs.
                conditions.Add(bar => bar.JOB_ID.ToInt32(0) > 0);

                if (Form.dbstbPhase.ValeurCleInt != null && Form.dbstbPhase.Text.Length > 0)
                    conditions.Add(bar => bar.FAS_ID.ToInt32(0) == Form.dbstbPhase.ValeurCleInt.ToInt32(0));

                tabGenericStringStringStrings =
                    _phases.Where(bar => conditions.All(c => c.Invoke(bar))).Select(bar =>
                            Tuple.Create(bar.JOB_ID.ToInt32(0), ((object)bar.JOB_NAM).ToString()))
                        .Distinct()
                        .Select(paj => new TabGenericStringStringString(paj.Item1.ToString(), paj.Item2, string.Empty));
            }

            // If _phases is null or empty, the procedure receives an empty "@Ids" list.
            var pfce = ConnexionManager.PlmMain.GetCommand(
                "Job_GetByTabGeneric");
            ConnexionManager.PlmMain.AddGenericListParameter(pfce, "@Ids",
                tabGenericStringStringStrings);

            return pfce;
        }

        private void DoAutomaticOrreditTm()
        {
            ProductionEntityType entityType;

            bool doAllTm = false;

            // Worktop and Board use one check and OF uses another. Any other type leaves doAllTm
            // false and goes straight to the _assemblyQuantity test.
            entityType = GetType();
            if (entityType == ProductionEntityType.Worktop || entityType == ProductionEntityType.Board)
            {
                doAllTm = IsProdFabOrBoardAndWorkMeasureExist();
            }
            else if (entityType == ProductionEntityType.OF)
            {
                doAllTm = IsProdOfAndSpeedWorkMeasureExist();
            }

            // The editor for a single operated piece is tried only when the all-measures check
            // fails and _assemblyQuantity is positive.
            if (!doAllTm)
            {
                if ((_assemblyQuantity > 0))
                {
                    TryIfOpeeratedPieceFoundOpenEdittm();
                }
            }
        }
    }
}
