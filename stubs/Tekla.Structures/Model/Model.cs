// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using Tekla.Structures;

namespace Tekla.Structures.Model
{

    /// <summary>The model open in the host: here the in-memory model that ModelHandler created in this process.</summary>
    public class Model
    {
        public bool GetConnectionStatus() { return ModelStore.Current != null; }

        public ModelInfo GetInfo()
        {
            ModelStore store = ModelStore.Open;
            return new ModelInfo { ModelName = store.Name, ModelPath = store.Path };
        }

        public bool CommitChanges() { return ModelStore.Current != null; }

        public bool CommitChanges(string Message) { return CommitChanges(); }

        public ModelObjectSelector GetModelObjectSelector() { return new ModelObjectSelector(); }

        public WorkPlaneHandler GetWorkPlaneHandler() { return new WorkPlaneHandler(); }

        public ProjectInfo GetProjectInfo() { return ModelStore.Open.ProjectInfo; }

        public PhaseCollection GetPhases() { return new PhaseCollection(ModelStore.Open.Phases); }

        public ClashCheckHandler GetClashCheckHandler() { return new ClashCheckHandler(); }

        public ModelObject SelectModelObject(Identifier ID) { return ModelStore.Open.Read(ModelStore.Open.Find(ID)); }

        public Identifier GetIdentifierByGUID(string GUID)
        {
            Guid guid;
            if (!Guid.TryParse(GUID, out guid))
                return new Identifier();
            ModelObject stored = ModelStore.Open.Find(new Identifier(guid));
            return stored == null ? new Identifier() : new Identifier(stored.Identifier.ID) { GUID = guid };
        }

        public string GetGUIDByIdentifier(Identifier ID)
        {
            ModelObject stored = ModelStore.Open.Find(ID);
            return stored == null ? string.Empty : stored.Identifier.GUID.ToString().ToUpperInvariant();
        }
    }
}
