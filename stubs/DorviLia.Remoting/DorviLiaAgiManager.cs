// Stand-in for the CAM program's remoting wrapper (DorviLia.Remoting.exe): the object 026's SolrozoCamRemotingAgi sends
// parts and sheets to; only the members it calls. It keeps them in the model and computes no nesting.
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.DorviLia.Wrapper.Implementation
{
    public class DorviLiaAgiManager
    {
        private readonly DorviLiaModel model;

        /// <summary>
        /// The loader makes it with the model name when it registers on its events before it sets its constructor.
        /// </summary>
        public DorviLiaAgiManager(string modelName)
        {
            model = DorviLiaModel.Get(modelName);
        }

        public DorviLiaAgiManager(DorviLiaContext dorviLiaContext)
        {
            model = dorviLiaContext.Model;
        }

        public DorviLiaAgiManager(DorviLiaContext dorviLiaContext, DorviLiaCuttingMachine cuttingMachine) : this(dorviLiaContext)
        {
        }

        /// <summary>
        /// Raised when a nesting file changes; the stand-in writes no file, so it never raises it.
        /// </summary>
        public event AgiFileEventHandler AgiFileStatusChanged;

        /// <summary>
        /// Keeps the parts (a part sent again replaces the one held under its guid) and rejects none.
        /// </summary>
        public List<long> SendPartToProduction(List<NestPart> nestParts, string plmUserName, bool validPrep, bool forceCreation)
        {
            foreach (NestPart nestPart in nestParts ?? new List<NestPart>())
            {
                model.Parts.RemoveAll(p => p.Guid == nestPart.Guid);
                model.Parts.Add(nestPart);
            }

            return new List<long>();
        }

        /// <summary>
        /// Keeps the sheets of a nesting file, or replaces them.
        /// </summary>
        public bool SetStockPlates(List<StockPlate> stockPlates, string agiName, bool updateOnly)
        {
            model.StockPlates[agiName] = new List<StockPlate>(stockPlates);
            return true;
        }
    }
}
