// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;

namespace Actcut.NestingManager
{
    /// <summary>
    /// The nesting session: keeps the nestings, formats and parts it is given. It places nothing itself; Save writes each created
    /// nesting as an entity of the model (type "Nesting", the engine's CAD nesting type, with its name, sheet, sizes and machine) so that a later session reads it back.
    /// </summary>
    public class NestingEngine : INestingEngine
    {
        public static readonly string NestingEntityType = Actcut.SolrozoCAMConstants.CadProperties.CadEntityDefinition.Nesting.ToString();
        /// <summary>The field that holds a nesting's cutting machine (the model manager's change of machine writes the same field).</summary>
        public const string CutMachineField = "_CUT_MACHINE";
        public const string NestingIndexField = "_NESTING_INDEX";
        private readonly List<INesting> nestings = new List<INesting>();
        private readonly List<IPart> parts = new List<IPart>();

        public static INestingEngine Create() { return new NestingEngine(); }

        public IContext Context { get; private set; }
        public IEntity MaterialEntity { get; private set; }
        public IEntity MachineEntity { get; private set; }
        public IEntity ConditionEntity { get; private set; }

        public IEnumerable<INesting> NestingList => nestings.ToList();

        public void Init(IContext context, IEntity nestingEntity) { Context = context; }

        public void Init(IContext context, IEntity materialEntity, IEntity machineEntity, IEntity conditionEntity)
        {
            Context = context;
            MaterialEntity = materialEntity;
            MachineEntity = machineEntity;
            ConditionEntity = conditionEntity;
        }

        public void AddNesting(IEntity nestingEntity)
        {
            string errorMessage = null;
            AddNesting(nestingEntity, ref errorMessage);
        }

        public void AddNesting(IEntity nestingEntity, ref string errorMessage)
        {
            if (nestingEntity == null) { errorMessage = "no nesting"; return; }
            IEntity sheetEntity = nestingEntity.GetFieldValueAsEntity("_SHEET");
            var nesting = new Nesting(nestingEntity, sheetEntity == null ? null : new Format(sheetEntity))
            {
                Name = nestingEntity.GetFieldValueAsString("_NAME"),
                Length = nestingEntity.GetFieldValueAsDouble("_LENGTH"),
                Width = nestingEntity.GetFieldValueAsDouble("_WIDTH"),
                Multiplicity = nestingEntity.GetFieldValueAsInt("_QUANTITY"),
                NestingIndex = nestingEntity.GetFieldValueAsInt(NestingIndexField),
                NestingProperty = new NestingProperty(nestingEntity.GetFieldValueAsEntity(CutMachineField)),
            };
            nestings.Add(nesting);
        }

        public IFormat AddFormat(IEntity sheetEntity) { return sheetEntity == null ? null : new Format(sheetEntity); }

        public IPart AddPart(IEntity partEntity, bool quantityFromEntity)
        {
            if (partEntity == null) return null;
            var part = parts.FirstOrDefault(p => p.ReferenceEntity == partEntity);
            if (part == null)
            {
                part = new Part(partEntity, parts.Count + 1);
                parts.Add(part);
            }
            return part;
        }

        public INesting CreateNesting(IFormat format)
        {
            if (format == null || Context == null) return null;
            var nesting = new Nesting(Context.EntityManager.CreateEntity(NestingEntityType), format) { NestingProperty = new NestingProperty(MachineEntity) };
            nestings.Add(nesting);
            return nesting;
        }

        public bool Save(ITransaction transaction)
        {
            bool saved = true;
            foreach (var nesting in nestings.OfType<Nesting>().Where(n => n.Format != null))
            {
                IEntity entity = nesting.NestingEntity;
                entity.SetFieldValue("_NAME", nesting.Name);
                entity.SetFieldValue("_SHEET", nesting.Format.SheetEntity);
                entity.SetFieldValue("_LENGTH", nesting.Length);
                entity.SetFieldValue("_WIDTH", nesting.Width);
                entity.SetFieldValue("_QUANTITY", nesting.Multiplicity);
                entity.SetFieldValue(NestingIndexField, nesting.NestingIndex);
                entity.SetFieldValue(CutMachineField, nesting.NestingProperty?.CutMachineEntity);
                saved &= entity.Save(transaction);
            }
            return saved;
        }
    }
}
