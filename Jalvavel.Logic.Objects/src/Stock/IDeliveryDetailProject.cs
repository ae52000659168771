using Jalvavel.Logic.Objects.ProjectManager;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Share of a delivery line set aside for a project, nesting or contract.
    /// </summary>
    public interface IDeliveryDetailProject : ILogicObject 
    {
        int DeliveryDetailId { get; set; }

        int? ProjectId { get; set; }

        IProject Project { set; get; }

        int? NestingId { set; get; }

        int? NestingNumber { set; get; }

        int? ContractId { set; get; }
        
        IContract Contract { set; get; }

        double Quantity { get; set; }

        // Other-version member that Jalvavel.Logic's DeliveryService (.CreateDelivery) reads; no provider or mapper of this version fills it.
        bool IsPlateOffCut { get; set; }
    }
}
