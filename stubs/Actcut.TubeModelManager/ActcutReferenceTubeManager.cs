// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.IO;
using Actcut.SolidIdentifierManager;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    /// <summary>
    /// The reference tubes of the model. The engine reads the tubes' solids from the CAD file; the stand-in reads no solid:
    /// it keeps one tube per file (named after the file, with its material and cut cell) and a machinable tube per tube it
    /// is asked for (fields chosen).
    /// </summary>
    public class ActcutReferenceTubeManager : IActcutReferenceTubeManager
    {
        public static readonly string TubeEntityType = typeof(ITube).FullName;
        public const string MachinableTubeEntityType = "_MACHINABLE_TUBE";

        public static IActcutReferenceTubeManager Create() { return new ActcutReferenceTubeManager(); }

        public IEnumerable<IEntity> CreateTubesFromCADFile(IContext context, string cadFile, long materialId, long cut3dCellId, ref ISolidIdentifierEngine solidIdentifierEngine, ref IErrorMessageList errors)
        {
            var tube = context.EntityManager.CreateEntity(TubeEntityType);
            tube.SetFieldValue("name", Path.GetFileNameWithoutExtension(cadFile));
            tube.SetFieldValue("_CAD_FILE", cadFile);
            tube.SetFieldValue("_MATERIAL", materialId);
            tube.SetFieldValue("_CUT_CELL", cut3dCellId);
            tube.Save();
            return new List<IEntity> { tube };
        }

        /// <summary>A tube from a DSTV file, kept as one from a CAD file; no message (the file is not read). Item2: none.</summary>
        public System.Tuple<IEntity, IEntity> CreateTubeFromDSTVFile(IContext context, string dstvFile, long materialId, long cut3dCellId, IDstvConfiguration configuration, out Solrozo.NetKernel.MessageList messages)
        {
            messages = new Solrozo.NetKernel.MessageList();
            ISolidIdentifierEngine engine = null;
            IErrorMessageList errors = null;
            foreach (var tube in CreateTubesFromCADFile(context, dstvFile, materialId, cut3dCellId, ref engine, ref errors))
                return System.Tuple.Create(tube, (IEntity)null);
            return System.Tuple.Create((IEntity)null, (IEntity)null);
        }

        public void DeleteReferenceTube(ITransaction transaction, IEntity referenceTube) => ReferenceTubeHelper.DeleteReferenceTube(transaction, referenceTube);

        // The 4.0.1 form: the same tube; the stand-in raises no engine error.
        public IEntity CreateMachinableTube(ITransaction transaction, IEntity tube, NewMachinableTubeData data, out IErrorMessageList errors)
        {
            errors = null;
            return CreateMachinableTube(transaction, tube, data);
        }

        public IEntity CreateMachinableTube(ITransaction transaction, IEntity tube, NewMachinableTubeData data)
        {
            if (tube == null)
                return null;
            var machinable = tube.Context.EntityManager.CreateEntity(MachinableTubeEntityType);
            machinable.SetFieldValue("name", data.Name);
            machinable.SetFieldValue("_TUBE", tube.Id);
            machinable.SetFieldValue("_CUT_CELL", data.Cut3dCellId);
            machinable.SetFieldValue("_CUT_CONDITION", data.CutConditionId);
            machinable.Save();
            return machinable;
        }
    }
}
