/*
 * Consolidates the company's feedback records in blocks. It fetches the ids to consolidate and
 * splits them into blocks of 100. For each block it updates employees using the EmpEquiv array
 * passed as the run argument, then inserts the employee equivalences. Progress is indeterminate
 * while fetching, then shows a rounded percentage of processed ids, and ends at 100.
 */
namespace Jalvavel.Processes.Plm.Feedback
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using NormeLin.Plm.Feedback.FeedbackFbkCsl;

    public class ConsolidCslEmployeeProcess : Jalvavel.Processes.ApplicationProcess<EmpEquiv[], object>
    {
        private const int BlockSize = 100;
        public override string Text => ValvoNia.Base.Traduction.TradWord("Consolider les commandes");
        public override string Name => "Feedback.ConsolidCslEmployeeProcess";

        public
        ConsolidCslEmployeeProcess()
        {
            this.TradStatus = false;
        }

        protected override void OnRun(RunParam<EmpEquiv[], object> param)
        {
            string msg1 = ValvoNia.Base.Traduction.TradWord("Traitement du lot ");
            string msg0 = ValvoNia.Base.Traduction.TradWord("Recherche des commandes à consolider");
            // -1 signals progress with no percentage yet, while the id query runs.
            base.OnProgressChanged(-1, msg0);

            HashSet<int> toConsolid = FeedbackFbkCsl_Factory.GetFbkCslToConsolid(ValvoNia.Base.CurrentCompany.ID);
            HashSet<int>[] msgsAtPerc = ConsolidCslEmployeeProcess.SplitIntoBlocks(toConsolid, 100);

            base.OnProgressChanged(0, msg1);

            int doneCount = 0;
            int curPerc = 0;
            // An empty id set yields no blocks, so the percentage division below never runs with a
            // zero count.
            for (int index = 0; index < msgsAtPerc.Length; ++index)
            {
                HashSet<int> list = msgsAtPerc[index];
                // Cancel is only checked between blocks, so a block that has started runs to the
                // end of its update call.
                if (this.Cancel)
                    break;

                FeedbackFbkCsl_Factory.UpdateEmployeForFfcList(list, param.Args);
                doneCount += list.Count;
                // Example: 250 ids give blocks of 100, 100 and 50, reporting 40, 80 and 100
                // percent; a percentage equal to the last one reported is not reported again.
                int perc = (int)Math.Round(((double)doneCount / (double)toConsolid.Count) * 100);
                if (curPerc != perc)
                {
                    base.OnProgressChanged(curPerc = perc, msg1);
                }
            }

            // Runs after the loop even when the loop stopped on Cancel.
            FeedbackFbkCsl_Factory.InsertEmployeeEquivForEquivList(ValvoNia.Base.CurrentCompany.ID, param.Args);

            string msg2 = ValvoNia.Base.Traduction.TradWord("Consolidation des commandes terminée.");
            base.OnProgressChanged(100, msg2);
        }

        /// <summary>
        /// A full block is stored only when another item arrives, and any leftover partial block is
        /// appended after the loop; empty input returns an empty array. Block order follows the
        /// set's enumeration order.
        /// </summary>
        private static HashSet<int>[] SplitIntoBlocks(HashSet<int> sortedList, int blockSize)
        {
            if (blockSize <= 0)
                throw new ArgumentOutOfRangeException(nameof(blockSize));

            List<HashSet<int>> listList = new List<HashSet<int>>();
            HashSet<int> subList = new HashSet<int>();
            foreach (int num in sortedList)
            {
                // is block of blockSize items full?
                if (subList.Count >= blockSize)
                {
                    // add block to list of blocks
                    listList.Add(subList);
                    // go on with next block
                    subList = new HashSet<int>();
                }

                // add number to current block
                subList.Add(num);
            }

            if (subList.Count > 0)
            {
                listList.Add(subList);
                subList = new HashSet<int>();
            }

            return listList.ToArray();
        }
    }
}
