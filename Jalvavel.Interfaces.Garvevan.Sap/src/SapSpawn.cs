using ValvoNia.Base;
using Jalvavel.Processes.Plm;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public class SapSpawnParams : SapBaseParams
    {
        /// <summary>
        /// The quantity spawned.
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// The nesting assigned to the spawned ODPs.
        /// </summary>
        public string Nesting { get; set; }

        /// <summary>
        /// The name of the project relative to the ODP cluster.
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// The name of the PartName relative to the ODP cluster.
        /// </summary>
        public string PartName { get; set; }

        /// <summary>
        /// The ODP-joined project identifier relative to this ODP cluster.
        /// </summary>
        public int ProjectId { get; set; }

        /// <summary>
        /// The ODP-joined part identifier relative to this ODP cluster.
        /// </summary>
        public int PartId { get; set; }

        /// <summary>
        /// The ODP-joined element order relative to this ODP cluster.
        /// </summary>
        public int ItmOrd { get; set; }

        /// <summary>
        /// The ODP-joined element quantity relative to this ODP cluster.
        /// </summary>
        public int ItmQte { get; set; }

        /// <summary>
        /// The ODP-joined bar-netting identifier relative to this ODP cluster.
        /// </summary>
        public int NedId { get; set; }

        public SapSpawnParams() 
        {
            SourceOdp = "";
            Quantity = 0;
            Nesting = "";
        }

        public SapSpawnParams(string odP, int qty, string barIdf)
        {
            SourceOdp = odP;
            Quantity = qty;
            Nesting = barIdf;
        }
    }

    /// <summary>
    /// This transaction spawns a new ODP of the given quantity from a source ODP.
    /// </summary>
    public class SapSpawn : SapTransaction
    {
        /// <summary>
        /// Filled only by Run; Revert does not use it and relies on the result passed back to it.
        /// </summary>
        Odp originalOdpCluster = null; // This must be setup in the run part

        /// <summary>
        /// Used in the GarvevanProcess Deserilization functions and with the XSD
        /// </summary>
        public SapSpawn() : base()
        {
            parameters = new SapSpawnParams();
        }

        /// <summary>
        /// Used for instanciating the GarvevanProcess martial software-site (see GarvevanProcess_Mart.cs)
        /// </summary>
        /// <param name="getParameterFunc"></param>
        internal SapSpawn(Func<SapSpawnParams> getParameterFunc) : base(getParameterFunc)
        {
            parameters = new SapSpawnParams();
        }

        [XmlIgnore]
        internal override string DebuggerDisplay
        {
            get
            {
                var parameters = this.parameters as SapSpawnParams;

                return $"Spawn {parameters.Quantity}x {parameters.SourceOdp}";
            }
        }

        [XmlIgnore]
        internal override string HumanReadableSummary
        {
            get
            {
                var parameters = this.parameters as SapSpawnParams;

                // The placeholders are swapped on purpose: {1} is the quantity and {0} is the
                // source order.
                return string.Format(Traduction.TradWord("Spawn de {1} OFs à partir de {0}"), parameters.SourceOdp, parameters.Quantity);
            }
        }

        [XmlIgnore]
        internal override string HumanReadableError
        {
            get
            {
                var parameters = this.parameters as SapSpawnParams;

                return string.Format(Traduction.TradWord("Impossible de faire le spawn pour l'ODP {0}"), parameters.SourceOdp);
            }
        }

        [XmlIgnore]
        internal override string HumanReadableResult
        {
            get
            {
                return Traduction.TradWord("Spawn réalisé");
            }
        }

        internal override bool ResultExpected => true;

        /// <summary>
        /// The new order copies plant, order type, material, date and sales order fields from the
        /// source; only the quantity and nesting come from the parameters.
        /// </summary>
        internal override string Run(SapHelper sapHelper)
        {
          var parameters = this.parameters as SapSpawnParams;

          // GetOdP throws when no order matches; a null order is refused as in SapDecQty.
          originalOdpCluster = sapHelper.GetOdP(parameters.SourceOdp);
          if (originalOdpCluster == null)
              throw new OdPLogicException($"Source ODP {parameters.SourceOdp} not found");

          var cloneId = sapHelper.SpawnOdP(
              originalOdpCluster.Werks, 
              originalOdpCluster.Auart, 
              originalOdpCluster.Plnbez, 
              parameters.Quantity, 
              originalOdpCluster.Gltrp, 
              originalOdpCluster.Kdauf, 
              originalOdpCluster.Kdpos, 
              parameters.Nesting, 
              parameters.SourceOdp
          );

          // The new order's identifier becomes the result, and Revert deletes exactly that order.
          return cloneId;
        }

        /// <summary>
        /// Undo only deletes the spawned order; it changes nothing on the source order.
        /// </summary>
        internal override bool Revert(SapHelper sapHelper, string previousResult)
        {
            sapHelper.DeleteOdp(previousResult);
            return true;
        }
    }
}
