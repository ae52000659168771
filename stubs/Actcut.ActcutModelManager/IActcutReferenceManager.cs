// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System;
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.ActcutModelManager
{
    public interface IActcutReferenceManager
    {
        IEntity CreateReference(IContext context, string name, IEntity material);
        IEnumerable<Tuple<IEntity, IEntity>> CreateReferenceFrom3DFile(IContext context, string name, string fileName, IEntity quality, IEntity machine, IEntity condition);
        IEntity CreateMachinablePart(IContext context, IEntity reference, IEntity machine, IEntity condition, string name, int index, bool save);
        IEntity CreateMachinablePart(IContext context, IEntity reference, IEntity machine, IEntity condition, string name, double index, bool save);
        void SaveMachinablePart(IContext context, IEntity machinablePart, bool doPreparation);
        IEnumerable<IEntity> GetReferenceMachinablePartList(IContext context, IEntity reference);
        void InitMachinablePartGeometry(IContext context, IEntity machinablePart);
        void SetMachinablePartGeometryAsDefault(IContext context, IEntity machinablePart, bool updateReference, bool save);
        void ChangeReferenceMaterial(Transaction transaction, IEntity reference, ChangeReferenceMaterialData data, ref IList<IEntity> machinablePartsToSave, ref IErrorMessageList errors);
    }
}
