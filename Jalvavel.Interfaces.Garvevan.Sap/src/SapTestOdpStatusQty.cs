/*
 * Checks whether a production order is in APER status and holds more than a given quantity, and
 * uses the outcome to steer which following transactions run. Run loads the order, throws when it
 * is missing or not APER, stores the comparison in canSpawn, and clears SkipLines when the test
 * passes. HumanReadableResult reports that flag, so it only means something after Run on the same
 * instance.
 */
using ValvoNia.Base;
using Jalvavel.Processes.Plm;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public class SapTestOdpQtyParams : SapBaseParams
    {
        /// <summary>
        /// The method will return false if the specified ODP is shorter in quantity than this value.
        /// </summary>
        public int LeastQtyExpected { get; set; }

        /// <summary>
        /// With the default threshold of zero, any order whose quantity is above zero passes.
        /// </summary>
        public SapTestOdpQtyParams() 
        {
            SourceOdp = "";
            LeastQtyExpected = 0;
        }

        public SapTestOdpQtyParams(string sourceOdp, int leastQuantityExpected)
        {
            SourceOdp = sourceOdp;
            LeastQtyExpected = leastQuantityExpected;
        }
    }

    /// <summary>
    /// This transaction checks if an Odp is in status APER and if it has at least N
    /// quantities in stock.
    /// </summary>
    public class SapTestOdpQty : SapTransaction
    {
        /// <summary>
        /// Only Run sets this, and XmlSerializer does not write it because it is private. Before
        /// Run it reads false, so HumanReadableResult then says not to perform the following
        /// actions.
        /// </summary>
        private bool canSpawn = false;

        /// <summary>
        /// Used in the GarvevanProcess Deserilization functions and with the XSD
        /// </summary>
        public SapTestOdpQty() : base()
        {
            parameters = new SapTestOdpQtyParams();
        }

        /// <summary>
        /// Used for instanciating the GarvevanProcess martial software-site (see GarvevanProcess_Mart.cs)
        /// </summary>
        /// <param name="getParametersFunc"></param>
        public SapTestOdpQty(Func<SapTestOdpQtyParams> getParametersFunc) : base(getParametersFunc)
        {
            parameters = new SapTestOdpQtyParams();
        }

        [XmlIgnore]
        internal override string DebuggerDisplay
        {
            get
            {
                var parameters = this.parameters as SapTestOdpQtyParams;

                return $"Test if {parameters.SourceOdp} has at least {parameters.LeastQtyExpected} items";
            }
        }

        [XmlIgnore]
        internal override string HumanReadableSummary
        {
            get
            {
                var parameters = this.parameters as SapTestOdpQtyParams;

                return string.Format(Traduction.TradWord("Tester si l'OF {0} possède au moins {1} produits"), parameters.SourceOdp, parameters.LeastQtyExpected);
            }
        }

        [XmlIgnore]
        internal override string HumanReadableError
        {
            get
            {
                var parameters = this.parameters as SapTestOdpQtyParams;

                return string.Format(Traduction.TradWord("Impossible de tester si l'OF {0} possède au moins {1} produits"), parameters.SourceOdp, parameters.LeastQtyExpected);
            }
        }

        [XmlIgnore]
        internal override string HumanReadableResult
        {
            get
            {
                if(canSpawn)
                {
                    return Traduction.TradWord("Effectuer les actions suivantes");
                }
                return Traduction.TradWord("Ne pas effectuer les actions suivantes");
            }
        }

        internal override bool ResultExpected => false;

        internal override string Run(SapHelper sapHelper)
        {
            var parameters = this.parameters as SapTestOdpQtyParams;
            var odP = sapHelper.GetOdP(parameters.SourceOdp);

            if (odP == null)
            {
                throw new OdPLogicException($"Ne rien changer : L'OFS {parameters.SourceOdp} n'existe pas");
            }

            if (!odP.Sttxt.Contains(SapOdpStatuses.APER.ToString()))
            {
                throw new OdPLogicException($"Ne rien changer : L'OFS {parameters.SourceOdp} n'est pas dans l'état APER");
            }

            // The test is strict. Gamng 5 with LeastQtyExpected 5 gives false, while Gamng 6 gives
            // true.
            canSpawn = odP.Gamng > parameters.LeastQtyExpected;

            // On success nothing is skipped. On failure SkipLines keeps whatever count of
            // following lines it was configured with.
            if(canSpawn)
            {
                SkipLines = 0;
            }

            return odP.Aufnr;
        }

        /// <summary>
        /// Run calls only GetOdP on sapHelper, so there is no SAP call to undo and this reports
        /// success. SkipLines and canSpawn are left as Run set them.
        /// </summary>
        internal override bool Revert(SapHelper sapHelper, string result)
        {
            return true;
        }
    }

}
