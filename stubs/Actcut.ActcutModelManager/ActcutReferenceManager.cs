// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.ActcutModelManager
{
    /// <summary>
    /// The engine's references (parts of a material) and their machinable parts (a reference made on a machine with a condition), as
    /// records of the model. A machinable part is listed in its machine's workspace as an exported part. Its geometry is what the
    /// drafter saved for it; made the default, its size is written on the machinable part and its reference. It reads no 3D file.
    /// </summary>
    public class ActcutReferenceManager : IActcutReferenceManager
    {
        public const string ExportedPartType = "/WorkspaceSolrozoCam/ExportedPart";

        public static IActcutReferenceManager Create() => new ActcutReferenceManager();

        public IEntity CreateReference(IContext context, string name, IEntity material)
        {
            var reference = context.EntityManager.CreateEntity("_REFERENCE");
            reference.SetFieldValue("_NAME", name);
            reference.SetFieldValue("_MATERIAL", material?.Id ?? 0);
            reference.Save();
            return reference;
        }

        /// <summary>One reference and machinable part for the file, named as asked (the stand-in reads no geometry from it).</summary>
        public IEnumerable<Tuple<IEntity, IEntity>> CreateReferenceFrom3DFile(IContext context, string name, string fileName, IEntity quality, IEntity machine, IEntity condition)
        {
            if (!File.Exists(fileName)) return Enumerable.Empty<Tuple<IEntity, IEntity>>();
            var reference = CreateReference(context, name, null);
            reference.SetFieldValue("_QUALITY", quality.Id);
            reference.Save();
            return new[] { Tuple.Create(reference, CreateMachinablePart(context, reference, machine, condition, name, 0, true)) };
        }

        public IEntity CreateMachinablePart(IContext context, IEntity reference, IEntity machine, IEntity condition, string name, int index, bool save)
        {
            var part = context.EntityManager.CreateEntity(ComponentCommon._ENT_MACHINABLE_PART);
            part.SetFieldValue("_NAME", name);
            part.SetFieldValue(ComponentCommon._FLD_GUID, name);
            part.SetFieldValue("_REFERENCE", reference.Id);
            part.SetFieldValue("_CUT_MACHINE_TYPE", machine.Id);
            part.SetFieldValue("_CONDITION", condition?.Id ?? 0);
            part.Save();

            var exported = context.EntityManager.CreateEntity(ExportedPartType);
            exported.SetFieldValue("_NAME", name);
            exported.SetFieldValue(ComponentCommon._FLD_PART_NAME, name);
            exported.SetFieldValue(ComponentCommon._FLD_GUID, name);
            exported.SetFieldValue(ComponentCommon._FLD_PART_WS, machine.Id);
            exported.SetFieldValue(ComponentCommon._FLD_WS_MACHINABLE_PART, part.Id);
            exported.SetFieldValue("_REFERENCE", reference.Id);
            exported.Save();
            return part;
        }

        /// <summary>The 4.1.1 engine's form, with the index as a double.</summary>
        public IEntity CreateMachinablePart(IContext context, IEntity reference, IEntity machine, IEntity condition, string name, double index, bool save)
            => CreateMachinablePart(context, reference, machine, condition, name, (int)index, save);

        public void SaveMachinablePart(IContext context, IEntity machinablePart, bool doPreparation)
        {
            if (doPreparation) machinablePart.SetFieldValue("_PREPARATION", true);
            machinablePart.Save();
        }

        /// <summary>The machinable parts of a reference (or of the reference an exported part or part to produce stands for).</summary>
        public IEnumerable<IEntity> GetReferenceMachinablePartList(IContext context, IEntity reference)
        {
            long referenceId = reference.EntityTypeKey == "_REFERENCE" ? reference.Id : reference.GetFieldValueAsLong("_REFERENCE");
            var list = context.EntityManager.GetEntityList(ComponentCommon._ENT_MACHINABLE_PART, "_REFERENCE", Wpm.Schema.Kernel.ConditionOperator.Equal, referenceId);
            list.Fill(false);
            return list.ToList();
        }

        /// <summary>Drops the machinable part's drawn geometry, so that it is drawn again from nothing.</summary>
        public void InitMachinablePartGeometry(IContext context, IEntity machinablePart) => DrafterModule.Saved.Remove("PART" + machinablePart.Id);

        /// <summary>Makes the drawn geometry the machinable part's default: its size is written on the part and its reference.</summary>
        public void SetMachinablePartGeometryAsDefault(IContext context, IEntity machinablePart, bool updateReference, bool save)
        {
            if (machinablePart == null || !DrafterModule.Saved.TryGetValue("PART" + machinablePart.Id, out var drawing)) return;
            var size = DrafterModule.SizeOf(drawing);
            var reference = context.EntityManager.GetEntity(machinablePart.GetFieldValueAsLong("_REFERENCE"), "_REFERENCE");
            foreach (var entity in new[] { machinablePart, reference }.Where(e => e != null))
            {
                entity.SetFieldValue(SolrozoCamNames._FLD_REFERENCE_LENGTH, size.Length);
                entity.SetFieldValue(SolrozoCamNames._FLD_REFERENCE_WIDTH, size.Width);
                entity.Save();
            }
        }

        public void ChangeReferenceMaterial(Transaction transaction, IEntity reference, ChangeReferenceMaterialData data, ref IList<IEntity> machinablePartsToSave, ref IErrorMessageList errors)
        {
            errors = errors ?? new ErrorMessageList();
            machinablePartsToSave = new List<IEntity>();
            if (reference == null)
            {
                errors.Add("No reference to change.");
                return;
            }
            reference.SetFieldValue("_MATERIAL", data.MaterialId);
            reference.Save();
            if (data.DoPreparation)
            {
                foreach (var part in GetReferenceMachinablePartList(transaction.Context, reference))
                    machinablePartsToSave.Add(part);
            }
        }
    }
}
