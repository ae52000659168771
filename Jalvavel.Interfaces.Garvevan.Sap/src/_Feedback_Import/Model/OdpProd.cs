/*
 * Wraps one Odp with its quantity and number, read once at construction, and the workstation list
 * that Model.AddInOdpList fills from the Odp's operations. GetProducedByWorkstation turns that
 * list into the dictionary read by Nesting.GetProcducedQuantity.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model
{
    [DebuggerDisplay("Num={this.Num}, Quantity={this.Quantity}")]
    public class OdpProd
    {
        #region Properties
        private Odp odp;
        private int num;

        private OdpProdWorkstationList workstationList;
        private int quantity;

        public int Quantity
        {
            get { return this.quantity; }
        }

        public int Num
        {
            get { return this.num; }
        }

        public OdpProdWorkstationList WorkstationList
        {
            get { return this.workstationList; }
        }

        public Odp Odp 
        {
            get { return this.odp; }
        }

        #endregion

        public OdpProd(Odp odp)
        {
            if (odp == null)
                throw new ArgumentNullException("odp");

            this.odp = odp;
            // Gamng is truncated to int here, so later changes to the Odp are not reflected.
            this.quantity = (int)odp.Gamng;
            this.num = odp.Aufnr.ToInt32(0);
            this.workstationList = new OdpProdWorkstationList();
        }

        /// <summary>
        /// Builds a fresh dictionary on each call, with one entry per OdpProdWorkstation valued by
        /// GetProducedPart with this Quantity; a repeated Workstation would make Add throw.
        /// </summary>
        public Dictionary<Workstation, int> GetProducedByWorkstation()
        {
            var producedByWstList = new Dictionary<Workstation, int>();


            foreach(OdpProdWorkstation odpProdWst in this.WorkstationList)
            {
                producedByWstList.Add(odpProdWst.Workstation, odpProdWst.GetProducedPart(this.quantity));
            }
            return producedByWstList;
        }

        
    }
}
