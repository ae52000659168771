/*
 * Updates one production order's component in SAP, and can first write a one-dimension remnant
 * length. SapSetCompParams carries the Com and the length. SapSetComp reads them through the
 * inherited parameters field, which its constructors fill with defaults until GetParameters
 * replaces them. Run returns the result of SetOdpComp, and Revert makes no SAP call and reports
 * success.
 */
using ValvoNia.Base;
using Jalvavel.Processes.Plm;
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public class SapSetCompParams : SapBaseParams
    {
        /// <summary>
        /// The component in which we updat the parameters
        /// </summary>
        public Com Component { get; set; }

        /// <summary>
        /// The remnant length 1 dimension to put into the APS Nest Desktop. Not processed if zero or less.
        /// </summary>
        public decimal RemnantLength1D { get; set; }

        /// <summary>
        /// Defaults to an empty Com and a remnant length of zero, so a default or deserialized
        /// instance skips the remnant step in Run.
        /// </summary>
        public SapSetCompParams()
        {
            Component = new Com();
        }

        public SapSetCompParams(Com component, decimal remnantLength1D)
        {
            Component = component;
            RemnantLength1D = remnantLength1D;
        }
    }

    public class SapSetComp : SapTransaction
    {
        public SapSetComp() : base()
        {
            parameters = new SapSetCompParams();
        }

        /// <summary>
        /// The typed func is passed to the base Func&lt;object&gt; parameter through delegate
        /// covariance. The defaults set here stay in place until GetParameters invokes that func.
        /// </summary>
        public SapSetComp(Func<SapSetCompParams> getParametersFunc) : base(getParametersFunc)
        {
            parameters = new SapSetCompParams();
        }

        [XmlIgnore]
        internal override string DebuggerDisplay
        {
            get
            {
                // The as cast yields null when parameters holds another type, so these display
                // properties need a SapSetCompParams with a non-null Component.
                var parameters = this.parameters as SapSetCompParams;

                return $"Set Component for {parameters.Component.Aufnr}";
            }
        }

        [XmlIgnore]
        internal override string HumanReadableSummary
        {
            get
            {
                var parameters = this.parameters as SapSetCompParams;

                return string.Format(Traduction.TradWord("Mettre à jour le composant de l'OF {0}"), parameters.Component.Aufnr);
            }
        }

        [XmlIgnore]
        internal override string HumanReadableError
        {
            get
            {
                var parameters = this.parameters as SapSetCompParams;

                return string.Format(Traduction.TradWord("Impossible de mettre à jour le composant de l'OF {0}"), parameters.Component.Aufnr);
            }
        }

        [XmlIgnore]
        internal override string HumanReadableResult
        {
            get
            {
                return Traduction.TradWord("Composant mis à jour");
            }
        }

        internal override bool ResultExpected => true;

        internal override string Run(SapHelper sapHelper)
        {
            var parameters = this.parameters as SapSetCompParams;

            // Zero or negative lengths skip the remnant call. With 0, only the component is sent.
            // With 1200.5, SetOdpRemnant gets the order number and that length, and then
            // SetOdpComp runs.
            if (parameters.RemnantLength1D > 0)
            {
                sapHelper.SetOdpRemnant(parameters.Component.Aufnr, parameters.RemnantLength1D);
            }

            return sapHelper.SetOdpComp(parameters.Component);
        }

        internal override bool Revert(SapHelper sapHelper, string result)
        {
            return true;
        }
    }
}
