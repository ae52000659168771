/*
 * Assigns a nesting identifier to one production order in SAP and can undo that assignment.
 * SapSetNestParams names the source order and the target nesting. SapSetNest.Run checks that the
 * order exists, is in APER status and has no conflicting nesting, then writes the nesting and
 * returns the order number. Run records whether a nesting was already present, and Revert reads
 * that flag from the same instance to decide whether to clear it.
 */
using ValvoNia.Base;
using Jalvavel.Processes.Plm;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public class SapSetNestParams : SapBaseParams
    {
        /// <summary>
        /// NetsID only passes through to the nestsId field, which starts as an empty string.
        /// </summary>
        public string NetsID 
        { 
            get => nestsId;
            set => nestsId = value;
        }

        private string nestsId = string.Empty;

        public SapSetNestParams() : base()
        {
            SourceOdp = "";
            NetsID = string.Empty;
        }

        public SapSetNestParams(string sourceOdp, string nestId)
        {
            SourceOdp = sourceOdp;
            NetsID = nestId;
        }
    }

    public class SapSetNest : SapTransaction
    {
        /// <summary>
        /// Used in the GarvevanProcess Deserilization functions and with the XSD
        /// </summary>
        public SapSetNest() : base()
        {
            parameters = new SapSetNestParams();
        }

        /// <summary>
        /// Used for instanciating the GarvevanProcess martial software-site (see GarvevanProcess_Mart.cs)
        /// </summary>
        /// <param name="getParametersFunc"></param>
        public SapSetNest(Func<SapSetNestParams> getParametersFunc) : base(getParametersFunc)
        {
            parameters = new SapSetNestParams();
        }


        [XmlIgnore]
        internal override string DebuggerDisplay
        {
            get
            {
                var parameters = this.parameters as SapSetNestParams;

                return $"Set Nesting for {parameters.SourceOdp} with nesting {parameters.NetsID}";
            }
        }

        [XmlIgnore]
        internal override string HumanReadableSummary
        {
            get
            {
                var parameters = this.parameters as SapSetNestParams;

                return string.Format(Traduction.TradWord("Déclarer la nappe {0} aux OFS {1}"), parameters.SourceOdp, parameters.NetsID);
            }
        }

        [XmlIgnore]
        internal override string HumanReadableError
        {
            get
            {
                var parameters = this.parameters as SapSetNestParams;

                return string.Format(Traduction.TradWord("Impossible de déclarer la nappe pour les OF {0} aux OFS {1}"), parameters.SourceOdp, parameters.NetsID);
            }
        }

        [XmlIgnore]
        internal override string HumanReadableResult
        {
            get
            {
                return Traduction.TradWord("Nappe déclarée");
            }
        }

        internal override bool ResultExpected => true;

        /// <summary>
        /// XmlSerializer does not write this private field. It only means something on the instance
        /// whose Run executed, and it stays false otherwise, so Revert on a freshly deserialized
        /// instance clears the nesting.
        /// </summary>
        private bool nestingAlreadySet;

        internal override string Run(SapHelper sapHelper)
        {
            var parameters = this.parameters as SapSetNestParams;

            var odP = sapHelper.GetOdP(parameters.SourceOdp);

            if(odP == null)
            {
                throw new OdPLogicException($"Ne rien changer : L'OFS {parameters.SourceOdp} n'existe pas");
            }

            // Contains must find the APER status name in Sttxt. If it does not, the order is
            // refused before anything is written.
            if(!odP.Sttxt.Contains(SapOdpStatuses.APER.ToString()))
            {
                throw new OdPLogicException($"Ne rien changer : L'OFS {parameters.SourceOdp} n'est pas dans l'état APER");
            }

            // Only the stored id is trimmed. A stored " N1 " with target "N1" passes, while a
            // target " N1" against a stored "N1" throws. A blank or whitespace stored id always
            // passes.
            if (!string.IsNullOrWhiteSpace(odP.ZzNestingId) && odP.ZzNestingId.Trim() != parameters.NetsID)
            {
                throw new OdPLogicException($"Ne rien changer : L'OFS {parameters.SourceOdp} dispose déjà de la nappe {odP.ZzNestingId} qui est différente de la nappe ciblée");
            }

            // The flag is set only after every check has passed, so a throw leaves the value from
            // any earlier Run. The nesting is written again even when the stored id already
            // matches the target.
            nestingAlreadySet = !string.IsNullOrWhiteSpace(odP.ZzNestingId);
            sapHelper.SetOdpNesting(odP.Aufnr, parameters.NetsID);

            return odP.Aufnr;
        }

        internal override bool Revert(SapHelper sapHelper, string result)
        {
            var parameters = this.parameters as SapSetNestParams;
            // Revert reloads the order by SourceOdp instead of using the result argument. It
            // repeats the existence and APER checks, so a status change since Run makes the undo
            // throw.
            var odP = sapHelper.GetOdP(parameters.SourceOdp);

            if(odP is null)
            {
                throw new OdPLogicException($"On a essayé annuler le vidage de nappe de la nappe de l'OFS {parameters.SourceOdp}, mais il n'existe pas");
            }

            if(!odP.Sttxt.Contains(SapOdpStatuses.APER.ToString()))
            {
                throw new OdPLogicException($"On a essayé annuler le vidage de nappe de la nappe de l'OFS {parameters.SourceOdp}, mais il n'est pas dans l'état APER");
            }


            // Undo clears the nesting to empty only when Run set it, so a nesting that was already
            // there before Run is kept.
            if (!nestingAlreadySet)
            {
                sapHelper.SetOdpNesting(odP.Aufnr, "");
            }
            return true;
        }
    }
}
