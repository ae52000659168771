/*
 * A SAP transaction that lowers the quantity on an OP by Qty2Substract. Run checks three things:
 * the OP can be fetched, its Sttxt contains the APER status, and the quantity will not go
 * negative. It then adds the negated quantity and returns the OP's Aufnr. Revert gets that Aufnr
 * as previousResult and adds the same quantity back, unless doing so would push Gamng above
 * Kwmeng. Because ResultExpected is false, no result text is required from a manual override. The
 * text properties fill French templates through Traduction.TradWord.
 */
using ValvoNia.Base;
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public class SapDecQty : SapTransaction
    {
        #region Properties
        [XmlIgnore]
        internal override string DebuggerDisplay
        {
            get
            {
                var param = this.parameters as SapDecQtyParams;
                return $"DecQty ({param.Qty2Substract}) on [{param.SourceOdp}]";
            }
        }

        [XmlIgnore]
        internal override string HumanReadableSummary
        {
            get
            {
                var param = this.parameters as SapDecQtyParams;
                // The template puts the quantity at {1} and the OP at {0}, so the arguments go OP
                // first, then quantity.
                return string.Format(Traduction.TradWord("Vous allez déduire {1} pièce(s) de l'OP {0}"), param.SourceOdp, param.Qty2Substract);
            }
        }

        [XmlIgnore]
        internal override string HumanReadableError
        {
            get
            {
                var param = this.parameters as SapDecQtyParams;
                return string.Format(Traduction.TradWord("OP {0} n'a pas pu être déduit de {1} pièce(s)"), param.SourceOdp, param.Qty2Substract);
            }
        }

        [XmlIgnore]
        internal override string HumanReadableResult
        {
            get
            {
                return Traduction.TradWord("OP déduit");
            }
        }

        internal override bool ResultExpected
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Constructors
        public SapDecQty() : base()
        {
            // Both constructors install a fresh default SapDecQtyParams in parameters. The
            // function-taking constructor also passes its function to the base class.
            this.parameters = new SapDecQtyParams();
        }

        public SapDecQty(Func<SapDecQtyParams> getParametersFunc) : base(getParametersFunc)
        {
            this.parameters = new SapDecQtyParams();
        }
        #endregion

        #region Memebers
        internal override string Run(SapHelper sapHelper)
        {
            var qtySubstractParams = this.parameters as SapDecQtyParams;

            var odp = sapHelper.GetOdP(qtySubstractParams.SourceOdp);
            if (odp == null)
            { throw new OdPLogicException($"OP '{qtySubstractParams.SourceOdp}' is not retrievable"); }

            // The status check is a substring match on Sttxt against the APER enum member's name.
            if (odp.Sttxt.Contains(SapOdpStatuses.APER.ToString()) == false)
            { throw new OdPLogicException($"OP '{qtySubstractParams.SourceOdp}' must be opened"); }
            
            // With Gamng 10, subtracting 4 leaves 6 and passes, and subtracting 10 leaves 0 and is
            // still allowed. Subtracting 12 would give -2, so it throws before anything changes.
            if (odp.Gamng - qtySubstractParams.Qty2Substract < 0)
            { throw new OdPLogicException($"Cannot decrease quantity on OP (qty remaining will be negative)"); }

            // The quantity goes in negated, so the same AddOdpQty call that Revert uses with a
            // positive amount does the decrease here.
            sapHelper.AddOdpQty(odp.Aufnr, -qtySubstractParams.Qty2Substract);

            // The Aufnr returned here comes back to Revert as previousResult and is used there to
            // fetch the OP.
            return odp.Aufnr;
        }

        internal override bool Revert(SapHelper sapHelper, string previousResult)
        {
            var qtySubstractParams = this.parameters as SapDecQtyParams;

            var odp = sapHelper.GetOdP(previousResult);
            if (odp == null)
            { throw new OdPLogicException($"OP '{previousResult}' is not retrievable"); }
            if (odp.Sttxt.Contains(SapOdpStatuses.APER.ToString()) == false)
            { throw new OdPLogicException($"OP '{previousResult}' must be opened"); }
            // With Gamng 6, Qty2Substract 4 and Kwmeng 10, the sum is 10, which is not above 10,
            // so the revert goes ahead. With Gamng 7 the sum would be 11 and the revert would
            // throw.
            if ((odp.Gamng + qtySubstractParams.Qty2Substract) > (odp.Kwmeng))
            { throw new OdPLogicException($"Cannot increase quantity on OP (qty remaining will be greater than qty entered)"); }

            sapHelper.AddOdpQty(odp.Aufnr, qtySubstractParams.Qty2Substract);
            return true;
        }
        #endregion
    }
}
