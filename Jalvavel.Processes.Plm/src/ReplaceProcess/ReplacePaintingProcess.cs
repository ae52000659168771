/*
 * Swaps one painting for another in the PLM database, with the parts that use the old painting
 * locked for the duration. OnRun checks its arguments and loads both painting rows by id. It then
 * builds a "Part" lock request from the old painting's PNT_ID. Only if that lock is granted does
 * it call ReplaceItemByAnother on the PAINTING table inside a transaction, passing Painting.PNT_ID
 * as the column list, and commit. Progress goes to -1 at the start and to 100 only after the
 * commit. The old painting row is not deleted here.
 */
using ValvoNia.Base;
using System;
using NormeLin.Plm;
using Jalvavel.Processes.Base.ReplaceProcess;
using NormeLin;
using NormeLin.Base.Painting;
using NormeLin.Base.Lock;
using devDept.Eyeshot.Translators;
using NormeLin.Base.Tools;

namespace Jalvavel.Processes.Plm.ReplaceProcess
{
    public class ReplacePaintingProcess : ApplicationProcess<ReplaceArgs, ReplaceResult>, IReplacePaintingProcess
    {
        public override string Name
        {
            get
            {
                return "ReplacePaintingProcess";
            }
        }

        public override string Text
        {
            get
            {
                return "Replace a Painting";
            }
        }

        public ReplacePaintingProcess()
        {
        }


        protected override void OnRun(RunParam<ReplaceArgs, ReplaceResult> param)
        {
            if (param == null)
            {
                throw new ArgumentNullException("ReplaceStockArticleParam");
            }

            if (param.Args == null)
            {
                throw new ArgumentNullException("ReplaceSolutionsArgs");
            }

            // Equal ids are rejected before any lookup, lock or database work takes place.
            if (param.Args.OldId == param.Args.NewId)
            {
                throw new ArgumentNullException("OldId cannot be equal to newId.");
            }

            // The result object is created empty and nothing below fills it in.
            param.Result = new ReplaceResult();

            OnProgressChanged(-1, "", null);

            // Both rows are fetched before locking; only the old row's PNT_ID decides what gets
            // locked, and the new row only supplies the replacement id.
            Painting_Row oldPaintingRow = Painting_Factory.GetById(param.Args.OldId).GetFirst();
            Painting_Row newPaintingRow = Painting_Factory.GetById(param.Args.NewId).GetFirst();

            // The lock scope is "Part", keyed by the query built from the old painting's id, and
            // the process Name is given as the lock owner.
            LockRequete lock1 = new NormeLin.Base.Lock.LockRequete("Part", NormeLin.Plm.Part.Part_Factory.GetLockRequestFromPntId((ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldPaintingRow.PNT_ID, 0))), Name);

            // The using block disposes the lock manager when the run ends, including when an
            // exception leaves the block.
            using (NormeLin.Base.Lock.LockRequeteManager lockRequeteManager = new NormeLin.Base.Lock.LockRequeteManager(lock1))
            {

                // If SetLock fails, no connection is opened and the run ends with the exception in
                // the else branch.
                if (lockRequeteManager.SetLock())
                {
                    using (var connManager = new DbTransactionManager<ConnectionMsSql>(ConnexionManager.PlmMain))
                    {
                        // This collection names the column handed to ReplaceItemByAnother; here it
                        // holds only Painting.PNT_ID.
                        TableAndColumnCollection bradavan = new TableAndColumnCollection();

                        bradavan.Add(new TableAndColumn("Painting", "PNT_ID"));

                        connManager.Connection.ReplaceItemByAnother("PAINTING", ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldPaintingRow.PNT_ID, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newPaintingRow.PNT_ID, 0), bradavan);

                        // Commit is reached only if ReplaceItemByAnother returned without
                        // throwing.
                        connManager.Commit();

                        OnProgressChanged(100, "", null);
                    }
                }
                else
                {
                    throw new InvalidOperationException("Lock permission denied.");
                }
            }
        }
    }
}
