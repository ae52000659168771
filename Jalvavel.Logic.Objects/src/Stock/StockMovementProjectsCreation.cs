/*
 * Defines the input for creating project allocations on an output stock movement:
 * StockMovementProjectsCreation names the movement, gives a scrap weight and holds a list of
 * StockMovementProjectCreation entries, each pairing a project id with a weight.
 */
namespace Jalvavel.Logic.Objects.Stock
{
    public class StockMovementProjectsCreation
        : IStockMovementProjectsCreation
    {
        #region Properties

        int _outputStockMovementId;

        public int OutputStockMovementId
        {
            get { return _outputStockMovementId; }
            set
            {
                _outputStockMovementId = value;
            }
        }

        /// <summary>
        /// Unlike the nullable weights on StockMovementProject, this scrap weight and each entry's
        /// weight are plain doubles that default to 0.
        /// </summary>
        double _scrapWeight;

        public double ScrapWeight
        {
            get { return _scrapWeight; }
            set
            {
                _scrapWeight = value;
            }
        }

        /// <summary>
        /// Starts null, so a caller must assign a list before adding entries.
        /// </summary>
        System.Collections.Generic.List<IStockMovementProjectCreation> _projects;

        public System.Collections.Generic.List<IStockMovementProjectCreation> Projects
        {
            get { return _projects; }
            set
            {
                _projects = value;
            }
        }
        #endregion
    }

    public class StockMovementProjectCreation
       : IStockMovementProjectCreation
    {
        #region Properties

        int _projectId;

        public int ProjectId
        {
            get { return _projectId; }
            set
            {
                _projectId = value;
            }
        }

        double _weight;

        public double Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
            }
        }
        #endregion
    }
}
