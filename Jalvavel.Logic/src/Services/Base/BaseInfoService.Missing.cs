using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;

namespace Jalvavel.Logic.Services.Base
{
    internal partial class BaseInfoService
    {
        // The state that PrepareMaterial (BaseInfoService.cs) keeps for the helpers it calls at its
        // end, which read it rather than taking parameters (no piece declares it).
        private List<IMaterialSaveDto> materialToPrepareList;
        private IMaterialManager materialManager;
        private string itemName;
        private Dictionary<int, IMaterialCodeDto> materialCodes;
        private Dictionary<int, List<IMaterialCodeDto>> existingMaterialCodeDictionary;

        /// <summary>
        /// The treatments' tooling links (PrepareTreatment of BaseInfoService.ExpandMaterials calls it in this
        /// form; BaseInfoService.PrepareTreatment holds the work).
        /// </summary>
        private void PrepareTreatmentToolings(ITreatmentManager treatmentManager, List<ITreatmentSaveDto> treatmentToPrepareList, string itemName, Dictionary<int, IToolingDto> toolings, Dictionary<int, List<IToolingDto>> existingToolingDictionary)
        {
            PrepareTreatment(treatmentToPrepareList, existingToolingDictionary, treatmentManager, toolings, itemName);
        }

        /// <summary>
        /// The material types' code links (PrepareMaterialType of BaseInfoService.ExpandMaterials calls it in this
        /// form; BaseInfoService.PrepareMaterialType holds the work).
        /// </summary>
        private void PrepareMaterialTypeMaterialCodes(IMaterialTypeManager materialTypeManager, List<IMaterialTypeSaveDto> materialTypeToPrepareList, string itemName, Dictionary<int, IMaterialCodeDto> materialCodes, Dictionary<int, List<IMaterialCodeDto>> existingMaterialCodeDictionary)
        {
            PrepareMaterialType(materialTypeToPrepareList, existingMaterialCodeDictionary, materialTypeManager, materialCodes, itemName);
        }

        /// <summary>
        /// The paintings' tooling links (PreparePainting calls it in this form;
        /// BaseInfoService.PreparePaintingTooling holds the work).
        /// </summary>
        private void CheckPainting(IEnumerable<IPaintingSaveDto> paintingToPrepareList, Dictionary<int, IToolingDto> toolings, Dictionary<int, List<IToolingDto>> existingToolingDictionary, IPaintingManager paintingManager)
        {
            PreparePaintingTooling(paintingToPrepareList, existingToolingDictionary, paintingManager, toolings, nameof(Painting));
        }

        /// <summary>
        /// The materials' code links, from the state PrepareMaterial set (BaseInfoService.PrepareMaterial
        /// holds the work).
        /// </summary>
        private void HandleMaterialCode()
        {
            PrepareMaterial(materialToPrepareList, existingMaterialCodeDictionary, materialManager, materialCodes, itemName);
        }

        /// <summary>
        /// Written from its name and its caller (no piece holds it): a material to update that comes
        /// without MaterialCodeIds keeps the codes it has saved, so that HandleMaterialCode, which
        /// drops every saved link missing from MaterialCodeIds, leaves them linked.
        /// </summary>
        private void KeepOriginalMaterialCodeSaveAndPrepareMaterialToUpdateIfNecessary()
        {
            if (existingMaterialCodeDictionary == null)
                return;
            foreach (var material in materialToPrepareList)
            {
                if (material.Id > 0 && material.MaterialCodeIds == null
                    && existingMaterialCodeDictionary.TryGetValue(material.Id, out var existingMaterialCodes) && existingMaterialCodes != null)
                    material.MaterialCodeIds = existingMaterialCodes.Select(materialCode => materialCode.Id).ToList();
            }
        }

        /// <summary>
        /// Runs the preparation, then the save in one transaction (SavePaintings calls it; no piece
        /// holds it).
        /// </summary>
        private void WrapInsideSaveTransaction(Action prepare, Action save)
        {
            prepare();
            using (TransactionScope scope = GetTransactionScope())
            {
                save();
                scope.Complete();
            }
        }
    }

    /// <summary>
    /// The business error texts of the base-info checks (another version's resources; none came
    /// with the commit). The arguments are those the callers hand to string.Format.
    /// </summary>
    internal static class Messages
    {
        internal const string BusinessErrorMaterialMissingMaterialCodeId = "{0}: the material code {1} does not exist.";
        internal const string BusinessErrorMaterialCompanyIdForMaterialCodes = "Only material codes of company {0} can be linked; the material code {2} belongs to company {1}.";
        internal const string BusinessErrorMaterialTypeMissingMaterialCodeId = "{0}: the material code {1} does not exist.";
        internal const string BusinessErrorMaterialTypeCompanyIdForMaterialCodes = "Only material codes of company {0} can be linked; the material code {2} belongs to company {1}.";
        internal const string BusinessErrorPaintingMissingToolingId = "{0}: the tooling {1} does not exist.";
        internal const string BusinessErrorPaintingCompanyIdForToolings = "Only toolings of company {0} can be linked; the tooling {2} belongs to company {1}.";
        internal const string BusinessErrorPaintingToolingNotTreatment = "Only toolings of machining {0} can be linked to a painting.{1}The tooling {2} has machining {3}.";
        internal const string BusinessErrorTreatmentMissingToolingId = "{0}: the tooling {1} does not exist.";
        internal const string BusinessErrorTreatmentCompanyIdForToolings = "Only toolings of company {0} can be linked; the tooling {2} belongs to company {1}.";
        internal const string BusinessErrorTreatmentToolingNotPolishing = "Only toolings of machining {0} can be linked to a treatment.{1}The tooling {2} has machining {3}.";
    }

    /// <summary>
    /// Another version's resource library (item names, field names and error texts by key); its
    /// resources did not come with the commit, so a key reads as itself.
    /// </summary>
    internal static class ResXResourceLibrary
    {
        internal static readonly ResXResourceSet Item = new ResXResourceSet();
        internal static readonly ResXResourceSet FriendlyName = new ResXResourceSet();
        internal static readonly ResXResourceSet ErrorMessage = new ResXResourceSet();

        internal class ResXResourceSet
        {
            internal string GetValue(string key)
            {
                return key;
            }
        }
    }

    /// <summary>The trace and argument texts of SaveStorages and GetProfileIdForStock (another version's; none came with the commit).</summary>
    internal static class TraceMessageHelper
    {
        internal const string ArgumentIsNull = "{0} is null.";
        internal const string ObjectNotExistsForTheId = "No object exists for the id {0}.";
        internal const string ProfileEqualityIsNotLinkedWithProfile = "No equivalent profile is linked with the profile {0}.";
    }

    /// <summary>A business error text of GetProfileIdForStock (another version's; none came with the commit).</summary>
    internal static class BusinessErrorMessageHelper
    {
        internal const string StochEquivalenceUnitIsNotMatchWithDefaultUnit = "The equivalent profile of the profile {0} is not in the default stock unit.";
    }

    /// <summary>
    /// Names of general configuration properties to load together (LoadParameters takes property
    /// names, as SpParamConst's).
    /// </summary>
    internal static class ConfigurationParameterName
    {
        public const string UseDefaultUnit = nameof(IGeneralConfiguration.UseDefaultUnit);
        public const string DefaultStockUnit = nameof(IGeneralConfiguration.DefaultStockUnit);
    }

    /// <summary>The dictionary terms PreparePainting reports (another version's; none came with the commit).</summary>
    internal enum DictionaryTermKeyEnum
    {
        PAINTING_THICKNESS_MUST_BE_GREATER_THAN_ZERO,
        SUBCONTRACTING_DISABLED
    }

    /// <summary>The text of a dictionary term (another version's dictionary; none came with the commit).</summary>
    internal static class Translate
    {
        internal static string Key(DictionaryTermKeyEnum key)
        {
            switch (key)
            {
                case DictionaryTermKeyEnum.PAINTING_THICKNESS_MUST_BE_GREATER_THAN_ZERO:
                    return "{0}: the {1} must be greater than zero ({2}).";
                case DictionaryTermKeyEnum.SUBCONTRACTING_DISABLED:
                    return "Subcontracting is not enabled.";
                default:
                    return key.ToString();
            }
        }
    }

    /// <summary>
    /// Names of the stock deliveries parameters that GetStockDeliveriesConfiguration reads, from
    /// another version; their names in the parameter table did not come with the commit.
    /// </summary>
    internal static class ParameterNameConstants
    {
        internal static string ENABLE_DEFAULT_STOCK_DELIVERIES_LOCATION
        {
            get { throw new NotSupportedException("ParameterNameConstants.ENABLE_DEFAULT_STOCK_DELIVERIES_LOCATION: its parameter name did not come with the commit"); }
        }

        internal static string DEFAULT_STOCK_DELIVERIES_LOCATION_ID
        {
            get { throw new NotSupportedException("ParameterNameConstants.DEFAULT_STOCK_DELIVERIES_LOCATION_ID: its parameter name did not come with the commit"); }
        }
    }

    /// <summary>
    /// Names of the root booking-type parameters that GetStockDeliveriesConfiguration reads, from
    /// another version; their names in the parameter table did not come with the commit.
    /// </summary>
    internal static class EntityTypeConstants
    {
        internal static string STOCKDELIVERIES_ENABLE_DEFAULT_BOOKING_TYPE
        {
            get { throw new NotSupportedException("EntityTypeConstants.STOCKDELIVERIES_ENABLE_DEFAULT_BOOKING_TYPE: its parameter name did not come with the commit"); }
        }

        internal static string STOCKDELIVERIES_DEFAULT_BOOKING_TYPE_OUT_ID
        {
            get { throw new NotSupportedException("EntityTypeConstants.STOCKDELIVERIES_DEFAULT_BOOKING_TYPE_OUT_ID: its parameter name did not come with the commit"); }
        }
    }
}
