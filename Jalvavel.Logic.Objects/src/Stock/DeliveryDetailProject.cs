using Jalvavel.Logic.Objects.ProjectManager;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Share of a delivery line that goes to one project (or contract or nesting).
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("DeliveryDetailId={this.DeliveryDetailId}, ProjectId={this.ProjectId}, Quantity={this.Quantity}")]
    public class DeliveryDetailProject : IDeliveryDetailProject
    {
        /// <summary>implements IDeliveryDetailProject</summary>
        public int DeliveryDetailId { get; set; }

        /// <summary>implements IDeliveryDetailProject</summary>
        public int? ProjectId { get; set; }

        /// <summary>implements IDeliveryDetailProject</summary>
        public IProject Project { get; set; }

        /// <summary>implements IDeliveryDetailProject</summary>
        public int? NestingId { get; set; }

        /// <summary>implements IDeliveryDetailProject</summary>
        public int? NestingNumber { get; set; }

        /// <summary>implements IDeliveryDetailProject</summary>
        public int? ContractId { get; set; }

        /// <summary>implements IDeliveryDetailProject</summary>
        public IContract Contract { get; set; }

        /// <summary>implements IDeliveryDetailProject</summary>
        public double Quantity { get; set; }

        // Other-version member that Jalvavel.Logic's DeliveryService (.CreateDelivery) reads; no provider or mapper of this version fills it.
        public bool IsPlateOffCut { get; set; }
    }
}
