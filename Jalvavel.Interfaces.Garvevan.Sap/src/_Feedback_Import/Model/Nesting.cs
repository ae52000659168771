/*
 * Models one nesting: a group of OdpProds sharing a nesting description, optionally with a
 * combined Odp, and derives its quantity, number, cutting workstation and produced repetitions
 * from them. Quantity and OdpNum prefer the combi Odp and otherwise need exactly one OdpProd.
 * CuttingWorkstation is found by matching the tooling names of the first OdpProd against
 * OdpProdTooling.CuttingToolingNames. Check evaluates both derivations and reports failures
 * through a CheckInfo instead of throwing.
 */
using System;
using PriroBex.Base.Sap;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model
{
    public enum CheckInfoState
    {
        Ok = 0,
        Error = 1
    }

    [DebuggerDisplay("{this.Description}, Qty={this.Quantity}, OdpNum={this.OdpNum}, CuttingWorkstation={this.CuttingWorkstation}")]
    public class Nesting
    {
        #region Properties

        /// <summary>
        /// Set by SetOdpCombi for an Odp with blank Kdauf; when present it drives Quantity and
        /// OdpNum.
        /// </summary>
        private Odp odpCombi;

        private OdpProdList odpList;
        private SapNestingDescription description;
        private Workstation cuttingWorkstation;
        

        public SapNestingDescription Description 
        {
            get { return this.description; }
        }

        public int Quantity 
        {
            // Without a combi, exactly one OdpProd is required, and the Bdmng values of its
            // OdpToComNav entries are each truncated and summed; zero or several OdpProds throw
            // InvalidOperationException.
            get 
            {
                if (this.odpCombi != null) 
                {
                    var odpListQuantity = 0;
                    foreach (var odp in this.OdpList)
                    {
                        odpListQuantity += odp.Quantity;
                    }

                    // The cast binds to Gamng only, so the division is integer and truncates: 700
                    // over quantities 100 and 200 gives 2.
                    return (int) this.odpCombi.Gamng/ odpListQuantity;
                }
                else if (this.odpList.Count == 1)
                    return this.odpList.First().Odp.OdpToComNav.Sum(x => (int)x.Bdmng);
                else throw new InvalidOperationException();
            }
        }

        public OdpProdList OdpList
        {
            get { return odpList; }
        }

        public Workstation CuttingWorkstation
        {
            get
            {
                // Only a non-null result is cached, so while no cutting tooling is found the
                // search reruns on every access.
                if (this.cuttingWorkstation == null)
                    this.cuttingWorkstation = this.GetCuttingWorkstation();

                return this.cuttingWorkstation;
            }
        }

        public int OdpNum
        {
            get 
            {
                // Same precedence as Quantity: the combi's Aufnr, else the single OdpProd's Num,
                // else an exception.
                if (this.odpCombi != null)
                    return this.odpCombi.Aufnr.ToInt32(0);
                else if (this.odpList.Count == 1)
                    return this.odpList.First().Num;
                else
                    throw new InvalidOperationException("OdpCombi und OdpList haben zu viele Aufträge");
            }
        }

        #endregion

        #region Constructor
        public Nesting(SapNestingDescription description)
        {
            if (description == null)
                throw new ArgumentNullException("description");

            this.description = description;
            this.odpList = new OdpProdList();
        }
        #endregion

        /// <summary>
        /// Runs every condition, even after one fails, and joins the failure messages with
        /// newlines. An exception inside a condition counts as a failure, with its message appended
        /// in parentheses, so Quantity's InvalidOperationException ends up in the message rather
        /// than escaping.
        /// </summary>
        public CheckInfo Check()
        {
            try
            {
                var conditions = new List<Tuple<System.Func<bool>, string>>();
                conditions.Add(new Tuple<Func<bool>, string>(this.CheckQuantity, "Menge kann nicht bestimmt werden"));
                conditions.Add(new Tuple<Func<bool>, string>(this.CheckCuttingWorkstation, "Zuschnitt-Arbeitsplatz konnte nicht bestimmt werden"));
                string failureMessage = null;
                var ok = true;

                foreach (Tuple<Func<bool>, String> condition in conditions)
                {
                    var cond = false;
                    String msg = null;
                    try
                    {
                        cond = condition.Item1();
                        if (cond == false)
                            msg = condition.Item2;
                    }
                    catch (Exception e)
                    {
                        cond = false;
                        msg = condition.Item2 + " (" + e.Message + ")";
                    }

                    if (cond == false)
                    {
                        if (failureMessage != null)
                            failureMessage += "\n";
                        // Appending to a null string yields msg itself, so the first message has
                        // no leading newline.
                        failureMessage += msg;
                        ok = false;
                    }
                }

                if (ok)
                    return new CheckInfo(CheckInfoState.Ok, null);
                else
                    return new CheckInfo(CheckInfoState.Error, failureMessage);

            }
            catch (Exception e)
            {
                return new CheckInfo(CheckInfoState.Error, "Exception in Check.Check: " + e.Message + ")");
            }
        }

        
        /// <summary>
        /// Replaces any previous combi; no checks are made on the Odp.
        /// </summary>
        public void SetOdpCombi(Odp odpCombi)
        {
            this.odpCombi = odpCombi;
        }

        /// <summary>
        /// Completed layout repetitions at the cutting workstation: the minimum over all orders,
        /// capped at Quantity. E.g. Quantity 2, order of 100 with 120 produced gives 120 x 2 / 100
        /// = 2.4, so 2 repetitions.
        /// </summary>
        public int GetProcducedQuantity()
        {
            int producedQtyPerProd;

            // Starting from Quantity caps the result, and an empty OdpList returns Quantity
            // unchanged.
            var producedQuantity = Quantity;
            foreach (var prod in this.odpList)
            {
                
                // The indexer throws KeyNotFoundException if this OdpProd has no entry for the
                // cutting workstation, and ArgumentNullException if CuttingWorkstation is null.
                producedQtyPerProd = prod.GetProducedByWorkstation()[this.CuttingWorkstation];
                // Produced parts times Quantity over the order quantity, multiplied first so an
                // order smaller than Quantity gives no zero divisor and no rounding loss.
                var producedByWst = (int)Math.Floor(
                    (double)producedQtyPerProd * this.Quantity / prod.Quantity);
                
                if (producedByWst < producedQuantity)
                    producedQuantity = producedByWst;
            }
            
            return producedQuantity;
        }

        /// <summary>
        /// Inspects only the first OdpProd, walking its workstations and their toolings in list
        /// order. Returns the first workstation with a tooling whose name contains a cutting
        /// tooling name, ignoring case, and null if there is none or OdpList is empty.
        /// </summary>
        private Workstation GetCuttingWorkstation()
        {
            if (this.OdpList.Count > 0)
            {
                foreach (var workstation in this.OdpList.First().WorkstationList)
                {
                    foreach (var tool in workstation.ToolingList)
                    {
                        OdpProdTooling tooling = tool;

                        // Every entry contains "ZUSCHN.", so a name matches exactly when it
                        // contains that text; the longer entries never change the result.
                        var toolingNames = OdpProdTooling.CuttingToolingNames;
                        for (int index = 0; index < toolingNames.Length; index++)
                        {
                            string toolingName = toolingNames[index];
                            if (tooling.Name.ToUpper().Contains(toolingName.ToUpper()))
                                return workstation.Workstation;
                        }
                    }
                }
            }
            return null;
        }
        
        private bool CheckQuantity()
        {
            return this.Quantity > 0;
        }

        private bool CheckCuttingWorkstation()
        {
            return this.CuttingWorkstation != null;
        }

    }

    /// <summary>
    /// Result of Nesting.Check: State is fixed at construction, while Message is null when Ok and
    /// may be replaced later.
    /// </summary>
    public class CheckInfo
    {
        #region Propeties

        private CheckInfoState state;
        private string message;

        public CheckInfoState State
        {
            get { return state; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        #endregion
        
        public CheckInfo(CheckInfoState state, string message)
        {
            this.state = state;
            this.message = message;
        }
    }
}
