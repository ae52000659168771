// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.Linq;

namespace Wpm.Implement.Manager
{
    /// <summary>
    /// The engine's models by name. A model named for the first time is opened empty; the models are kept for the whole
    /// process, so every repository object sees the same models (as the engine's database does).
    /// </summary>
    public class ModelsRepository : IModelsRepository
    {
        private static readonly Dictionary<string, Model> models = new Dictionary<string, Model>();

        public IEnumerable<IModel> ModelList
        {
            get { lock (models) { return models.Values.Cast<IModel>().ToList(); } }
        }

        public IContext GetModelContext(string modelName)
        {
            if (string.IsNullOrEmpty(modelName))
                return null;
            lock (models)
            {
                if (!models.TryGetValue(modelName, out var model))
                {
                    model = new Model(models.Count + 1, modelName);
                    models.Add(modelName, model);
                }
                return new Context(model);
            }
        }
    }
}
