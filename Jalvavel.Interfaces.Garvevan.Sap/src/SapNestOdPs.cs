/*
 * A SAP transaction that groups several OPs into one nest OP. For each listed OP, Run fetches the
 * OP with its operations and takes its single operation whose Vornr starts with "005". It moves
 * that operation to the target workstation if it is elsewhere, then passes all the Aufnr/Vornr
 * pairs to GroupOdPsInNest along with Division and Nesting. The value that call returns becomes
 * the result, and Revert deletes the OP it names. ResultExpected is true, so a manual override
 * must supply a result. The text properties list the OPs as comma-separated numbers.
 */
using ValvoNia.Base;
using System.Collections.Generic;
using System.Linq;
using System.Data.Services.Client;
using System.Xml.Serialization;
using System;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public class SapNestOdPs : SapTransaction
    {
        #region Properties
        [XmlIgnore]
        internal override string DebuggerDisplay
        {
            get
            {
                var param = this.parameters as SapNestOdPsParams;
                var toJoin = string.Empty;
                var sep = "";
                // The separator is empty for the first item and ", " after it, so ["A", "B", "C"]
                // becomes "A, B, C" with no leading or trailing comma.
                param.OdPsToJoin.ForEach(s =>
                {
                    toJoin += sep + s;
                    sep = ", ";
                });
                return "Nest [" + toJoin + "] on [" + param.Worksation + "] as [" + param.Division;
            }
        }

        [XmlIgnore]
        internal override string HumanReadableSummary
        {
            get
            {
                var param = this.parameters as SapNestOdPsParams;
                // {0} is filled from humanReadableOdPsList and {1} from the Nesting value of the
                // target nest.
                return string.Format(Traduction.TradWord("Vous allez réunir (joindre) les OPs [{0}] en OP n°{1}"), humanReadableOdPsList, param.Nesting);
            }
        }

        internal override string HumanReadableError
        {
            get
            {
                var param = this.parameters as SapNestOdPsParams;
                var err = Traduction.TradWord("Les OPs [{0}] n'ont pas pu être réunis et n'existent donc plus");
                var reason = new System.Text.StringBuilder();
                var sep = "";
                param.OdPsToJoin.ForEach(s =>
                {
                    reason.Append(sep);
                    reason.Append(s);
                    sep = ", ";
                });
                return string.Format(err, reason.ToString());
            }
        }

        internal override string HumanReadableResult
        {
            get
            {
                return Traduction.TradWord("Opérations jointes en OP");
            }
        }

        internal override bool ResultExpected
        {
            get
            {
                return true;
            }
        }

        private string humanReadableOdPsList
        {
            get
            {
                var param = this.parameters as SapNestOdPsParams;
                var reason = new System.Text.StringBuilder();
                var sep = "";
                param.OdPsToJoin.ForEach(s =>
                {
                    reason.Append(sep);
                    reason.Append(s);
                    sep = ", ";
                });
                return reason.ToString();
            }
        }
        #endregion

        #region Constructors
        public SapNestOdPs() : base()
        {
            this.parameters = new SapNestOdPsParams();
        }

        internal SapNestOdPs(Func<SapNestOdPsParams> getParameterFunc) : base(getParameterFunc)
        {
            this.parameters = new SapNestOdPsParams();
        }
        #endregion

        #region Methods
        internal override string Run(SapHelper sapHelper)
        {
            var joinParams = this.parameters as SapNestOdPsParams;
            // With one OP, that number is returned unchanged and no SAP call is made. With an
            // empty list, FirstOrDefault returns null.
            if(joinParams.OdPsToJoin.Count < 2)
            {
                return joinParams.OdPsToJoin.FirstOrDefault();
            }

            var toJoin = new List<CutOpeOdp>();

            foreach (var odpNumber in joinParams.OdPsToJoin)
            {
                var odp = sapHelper.GetOdPWithExpand(odpNumber, true);
                // Single throws if the OP has no operation starting with "005" or has more than
                // one.
                var ope = odp.OdpToOpeNav.Where(op => op.Vornr.StartsWith("005")).Single();

                var cutParam = new CutOpeOdp()
                {
                    Aufnr = odp.Aufnr,
                    Vornr = ope.Vornr
                };

                // Relocation happens before grouping, so every collected operation sits on
                // joinParams.Worksation when GroupOdPsInNest runs. Operations already there are
                // left alone.
                if (ope.Arbpl != joinParams.Worksation)
                    sapHelper.RelocateOpe(cutParam.Aufnr, cutParam.Vornr, joinParams.Worksation);
                toJoin.Add(cutParam);
            }

            return sapHelper.GroupOdPsInNest(joinParams.Division, joinParams.Nesting, toJoin);
        }

        internal override bool Revert(SapHelper sapHelper, string previousResult)
        {
            // A null or blank previous result, such as the null that Run returns for an empty
            // list, leaves nothing to delete. The revert still reports success in that case.
            if (string.IsNullOrWhiteSpace(previousResult) == false)
            {
                sapHelper.DeleteOdp(previousResult);
            }
            return true;
        }
        #endregion
    }
}
