// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Actcut.SolidIdentifierManager;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    public interface IActcutReferenceTubeManager
    {
        IEnumerable<IEntity> CreateTubesFromCADFile(IContext context, string cadFile, long materialId, long cut3dCellId, ref ISolidIdentifierEngine solidIdentifierEngine, ref IErrorMessageList errors);
        System.Tuple<IEntity, IEntity> CreateTubeFromDSTVFile(IContext context, string dstvFile, long materialId, long cut3dCellId, IDstvConfiguration configuration, out Solrozo.NetKernel.MessageList messages);
        void DeleteReferenceTube(ITransaction transaction, IEntity referenceTube);
        IEntity CreateMachinableTube(ITransaction transaction, IEntity tube, NewMachinableTubeData data);
        // The 4.0.1 form (123's tube manager), which also answers the engine's errors.
        IEntity CreateMachinableTube(ITransaction transaction, IEntity tube, NewMachinableTubeData data, out IErrorMessageList errors);
    }
}
