/*
 * Pairs a workstation with a tooling list and turns a part quantity into a produced count.
 * GetProducedPart uses the lowest PercentProduced among the toolings, starting from 100. The least
 * advanced tooling therefore limits the result, and an empty list yields the full quantity.
 */
using System;
namespace Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model
{
    using System;
    using System.Diagnostics;
    using NormeLin.Plm.Ws;

    [DebuggerDisplay("Workstation={this.Workstation}")]
    public class OdpProdWorkstation
    {
        /// <summary>
        /// Created empty in the constructor and never replaced, so callers fill it through the
        /// getter.
        /// </summary>
        private OdpProdToolingList toolingList;

        private Workstation workstation;

        public Workstation Workstation
        {
            get
            {
                return this.workstation;
            }
        }

        public OdpProdToolingList ToolingList
        {
            get
            {
                return toolingList;
            }
        }

        public OdpProdWorkstation(Workstation workstation)
        {
            if (workstation == null)
                throw new ArgumentNullException("Workstation");

            this.workstation = workstation;
            this.toolingList = new OdpProdToolingList();
        }

        /// <summary>
        /// Values above 100 never raise the result. Example: quantity 50 with toolings at 80 and 45
        /// takes 45, so 50*45/100 = 22.5, floored to 22.
        /// </summary>
        public int GetProducedPart(int partQuantity)
        {
            double percentProduced = 100;
            foreach (var tooling in this.toolingList)
            {
                if (tooling.PercentProduced < percentProduced)
                    percentProduced = tooling.PercentProduced;
            }

            return (int)Math.Floor(partQuantity * percentProduced / 100);
         }
    }
}
