/*
 * Replaces one treatment with another in the PLM database. The process loads both treatment rows
 * by id and builds lock requests for the parts and the nestings that use the old treatment. Only
 * if those locks are set does it run one replacement inside a transaction. Otherwise it throws,
 * and the lock manager is disposed either way.
 */
#region media
using System;
using NormeLin;
using Jalvavel.Processes.Base.ReplaceProcess;
using NormeLin.Base.Treatment;
using NormeLin.Base.Lock;
using NormeLin.Plm.Part;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Nesting;



#endregion

namespace Jalvavel.Processes.Plm.ReplaceProcess
{
    public class ReplaceTreatmentProcess : ApplicationProcess<ReplaceArgs, ReplaceResult>, IReplaceTreatmentProcess
    {
        public override string Name
        {
            get
            {
                return "ReplaceTreatmentProcess";
            }
        }
        public override string Text
        {
            get
            {
                return "Processus de remplacements de traitements";
            }
        }

        public ReplaceTreatmentProcess()
            : base()
        {

        }

        protected override void OnRun(RunParam<ReplaceArgs, ReplaceResult> param)
        {
            if (param == null)
                throw new System.ArgumentNullException("param");

            if (param.Args == null)
                throw new System.ArgumentNullException("Args");

            // Equal ids are rejected before any lookup or lock is taken.
            if (param.Args.OldId == param.Args.NewId)
                throw new System.ArgumentNullException("Old et New identique !");

            param.Result = new ReplaceResult();

            Treatment_Row oldTreatment;
            Treatment_Row newTreatment;

            OnProgressChanged(-1, "", null);

            // GetFirst takes the first row of each lookup; both lock requests below are built from
            // the old treatment's id only.
            oldTreatment = Treatment_Factory.GetById(param.Args.OldId).GetFirst();
            newTreatment = Treatment_Factory.GetById(param.Args.NewId).GetFirst();

            LockRequete lockTrt = new LockRequete("Treatment", Part_Factory.GetLockRequestFromTrtId(oldTreatment.TRT_ID.ToInt32()), this.Name);
            LockRequete lockNst = new LockRequete("Nesting", Nesting_Factory.GetLockRequestForItemWithTrtId(oldTreatment.TRT_ID.ToInt32()), this.Name);

            LockRequeteManager locker = new LockRequeteManager(lockTrt, lockNst);
            try
            {
                // The result of SetLock alone decides whether any write happens; a false result
                // leads to the exception in the else branch.
                if (locker.SetLock())
                {

                    using (var tm = new DbTransactionManager<ConnectionMsSql>(ConnexionManager.PlmMain))
                    {
                        var columns = new TableAndColumnCollection();

                        // TRT_ID in Item_Part_Material is the only column passed to the
                        // replacement call.
                        columns.Add(new TableAndColumn("Item_Part_Material", "TRT_ID"));

                        tm.Connection.ReplaceItemByAnother("Replace_Item_Treatment", oldTreatment.TRT_ID.ToInt32(), newTreatment.TRT_ID.ToInt32(), columns);

                        tm.Commit();

                        // Progress 100 is reported only after Commit returns, so it follows a
                        // committed replacement.
                        OnProgressChanged(100, "", null);

                    }
                }
                else
                {
                    throw new InvalidOperationException("Impossible de remplacer l'élement car soit la nomenclature soit le débit est verouillé");
                }
            }
            finally
            {
                // Dispose runs on success and on any exception raised after the manager is
                // created, including the locked case.
                if (locker != null)
                {
                    locker.Dispose();
                }

            }
        }

    }

}
