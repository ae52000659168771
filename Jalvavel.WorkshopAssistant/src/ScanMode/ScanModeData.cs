using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Processes.Plm.ViewModels;

namespace Jalvavel.WorkshopAssistant.ScanMode
{
    class ScanModeData
    {
        private View_Feedback_Man_Table _feedbackTableMaster;
        private View_Feedback_Man_Table _feedbackTable;
        private OperationViewModelList _operationVMList;
        private OperationViewModelList _operationVMListToFill;

        public ScanModeData()
        {

        }

        public void ClearFillList()
        {
            // ArgumentNullException is used here for calling before InitOperations, whose list
            // would otherwise be null.
            if (_operationVMListToFill == null)
                throw new ArgumentNullException("The Operationlist is not inialized.");

            _operationVMListToFill.Clear();
        }

        public void ResetMasterList()
        {
            _operationVMList = null;
        }

        //Initialise l'instance
        public View_Feedback_Man_Table Init(View_Feedback_Man_Table feedbackTable, bool nextprevious, bool paramManageGuid, bool paramPreAssembly, bool paramPrepDegreeMgt,
                                            PreparationDegree paramDefaultPrepDegree, ProdPriorityMode paramProdPriorityMode, bool cncMode, bool paramSubContracting)
        {
            // The working table starts empty; the given table becomes the master, and its rows are
            // copied in below.
            _feedbackTable = View_Feedback_Man_Factory.GetForFeedbackManualEmpty(nextprevious, paramManageGuid, paramPreAssembly,
                                                                                paramPrepDegreeMgt, paramDefaultPrepDegree,
                                                                                paramProdPriorityMode, cncMode, false);

            _feedbackTableMaster = feedbackTable;

            foreach (var row in _feedbackTableMaster)
            {
                // Only master rows with a positive CHECKING_QTY are copied at startup, and each
                // PCS_ID is added only once because Insert skips ones already present.
                if (row.CHECKING_QTY.ToInt32() > 0)
                    Insert(vfmRow => vfmRow.PCS_ID.ToInt32() == row.PCS_ID.ToInt32());
            }

            return _feedbackTable;
        }

        //Initialise l'opération type choisie par l'utilisateur
        public void InitOperations(OperationViewModelList operationVMListToFill, int wsId, string wsName, int empId)
        {
            // The master list is reloaded from the workstation and employee on every call, while
            // the list to fill is kept by reference, so the caller sees additions.
            _operationVMList = OperationViewModelList.GetOperationListToInput(wsId, wsName, false, empId);
            _operationVMListToFill = operationVMListToFill;
        }

        //Function générique permettant de récupérer la liste des éléments.
        public View_Feedback_Man_Table GetFeedbackTableMaster()
        {
            return _feedbackTableMaster;
        }

        public View_Feedback_Man_Table GetFeedbackTable()
        {
            return _feedbackTable;
        }

        //Le retour permet de savoir si l'insertion sur le Workshop assistant va être effectuée.
        internal bool Insert(int operationTypeId)
        {
            if (_operationVMList == null)
                throw new ArgumentNullException("The Operationlist is not inialized.");

            if (_operationVMListToFill == null)
                throw new ArgumentNullException("The Operationlist to feedback is not inialized.");

            //Le type d'opération est déjà présent dans la liste
            if (_operationVMListToFill != null && _operationVMListToFill.Count > 0 &&
                _operationVMListToFill.Any(ope => ope.Operation.OperationTypeId == operationTypeId))
                return false;

            var newOperationVM = _operationVMList.FirstOrDefault(ope => ope.Operation.OperationTypeId == operationTypeId);

            //Si l'opération dont l'id est envoyé en param dans la liste venant du WASSISTANT
            if (newOperationVM != null)
            {
                _operationVMListToFill.Add(newOperationVM);
                return true;
            }

            return false;
        }

        // retourne un tableau de PCS venant de l'OF qui ne sont pas encore dans la table du feedback
        //condition = vfmRow.PCS_ID.ToInt32() == row.PCS_ID.ToInt32()
        public View_Feedback_Man_Row[] NeedInsert(Predicate<View_Feedback_Man_Row> condition)
        {
            var insertedRows = new List<View_Feedback_Man_Row>();
            // The condition chooses master rows, and any whose PCS_ID already matches a row in the
            // working table is skipped.
            foreach (var row in _feedbackTableMaster.Where(vfmRow => condition(vfmRow)))
            {
                //Sélection dans la table qui a eu un feedback de production
                var selectFeedback = _feedbackTable.Select(string.Format("PCS_ID" + " = '{0}'", row.PCS_ID));

                //Si la séléction est vide
                if (selectFeedback == null || selectFeedback.Length == 0)
                {
                    insertedRows.Add(row);
                }
            }
            return insertedRows.ToArray();
        }

        //Ajout d'un PCS a faire le du feedback de production
        //condition = vfmRow.PCS_ID.ToInt32() == row.PCS_ID.ToInt32()
        public View_Feedback_Man_Row[] Insert(Predicate<View_Feedback_Man_Row> condition)
        {
            View_Feedback_Man_Row newRow;
            var insertedRows = new List<View_Feedback_Man_Row>();
            var needInsert = NeedInsert(condition);

            if (needInsert != null && needInsert.Length > 0)
            {
                foreach (var row in needInsert)
                {
                    // The checking state and multi-user flag are copied by hand after AddRow.
                    newRow = _feedbackTable.AddRow(row, false);
                    newRow.CheckingState = row.CheckingState;
                    newRow.CheckingMultiUser = row.CheckingMultiUser;
                    insertedRows.Add(newRow);
                }
                // Bindings are refreshed once after the whole batch, not per row, and only when
                // something was added.
                _feedbackTable.ResetBindings();
            }

            return insertedRows.ToArray();
        }

        //Suppression d'un objet de la table 
        internal void Remove(View_Feedback_Man_Row feedbackRow)
        {
            _feedbackTable.RemoveRow(feedbackRow);
        }
    }
}
