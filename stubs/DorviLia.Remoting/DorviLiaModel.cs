// Stand-in for the CAM program's remoting wrapper (DorviLia.Remoting.exe): a CAM model of the host program (its
// database) and what the PLM has sent to it. The wrapper objects find it by the model name they are made with.
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.DorviLia.Wrapper.Implementation
{
    public class DorviLiaModel
    {
        private static readonly Dictionary<string, DorviLiaModel> models = new Dictionary<string, DorviLiaModel>();

        public static DorviLiaModel Get(string modelName)
        {
            if (!models.TryGetValue(modelName ?? string.Empty, out var model))
            {
                model = new DorviLiaModel();
                models.Add(modelName ?? string.Empty, model);
            }

            return model;
        }

        /// <summary>
        /// The cutting machines of the model, set up by whoever installs it (a test, here).
        /// </summary>
        public List<DorviLiaCuttingMachine> CuttingMachines { get; } = new List<DorviLiaCuttingMachine>();

        /// <summary>
        /// The parts sent to production.
        /// </summary>
        public List<NestPart> Parts { get; } = new List<NestPart>();

        /// <summary>
        /// The sheets sent for the nesting files, by file name.
        /// </summary>
        public Dictionary<string, List<StockPlate>> StockPlates { get; } = new Dictionary<string, List<StockPlate>>();
    }
}
