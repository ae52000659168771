/*
 * Records one project allocation of a stock movement: the movement id, a position number, the
 * project as both id and object, the allocation type and an optional weight and scrap weight.
 * Every property stores what it is given, and ProjectId and Project are separate fields that a
 * caller must keep in step.
 */
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Stock;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("StockMovementId={this.StockMovementId}, Order={this.Order}, ProjectId={this.ProjectId}, AllocationType={this.AllocationType}, Weight={this.Weight}")]
    public class StockMovementProject
       : IStockMovementProject
    {
        #region Properties

        int _stockMovementId;

        public int StockMovementId
        {
            get { return _stockMovementId; }
            set
            {
                _stockMovementId = value;
            }
        }

        /// <summary>
        /// Order is a plain int starting at 0; nothing here keeps it unique across the allocations
        /// of one movement.
        /// </summary>
        int _order;

        public int Order
        {
            get { return _order; }
            set
            {
                _order = value;
            }
        }

        int _projectId;

        public int ProjectId
        {
            get { return _projectId; }
            set
            {
                _projectId = value;
            }
        }

        IProject _project;

        public IProject Project
        {
            get { return _project; }
            set
            {
                _project = value;
            }
        }

        StockMovementProjectAllocationType _allocationType;

        public StockMovementProjectAllocationType AllocationType
        {
            get { return _allocationType; }
            set
            {
                _allocationType = value;
            }
        }

        /// <summary>
        /// Weight and ScrapWeight are both nullable, so an allocation without a weight reads as
        /// null rather than 0.
        /// </summary>
        double? _weight;

        public double? Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
            }
        }

        double? _scrapWeight;

        public double? ScrapWeight
        {
            get { return _scrapWeight; }
            set
            {
                _scrapWeight = value;
            }
        }
        #endregion
    }
}
