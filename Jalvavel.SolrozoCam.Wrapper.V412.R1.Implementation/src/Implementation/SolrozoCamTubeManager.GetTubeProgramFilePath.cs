/*
 * Private helpers for the tube manager that turn nesting material data into produced tube
 * entities, collect each product's CAD file path keyed by barcode, summarise error messages, and
 * look up cutting conditions for a 3D machine. ExportAndCreateSolrozoCamFiles fills the product
 * list that GetTubeProgramFilePath later reads. The three condition lookups follow one pattern:
 * resolve the material from grade and thickness, query the machine info, and on any exception
 * initialise that machine info from the current context and query once more.
 */
using Actcut.ActcutModelManager;
using Actcut.SolrozoCAMConstants;
using Actcut.CommonModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;
using IContext = Wpm.Implement.Manager.IContext;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamTubeManager
    {
        #region Private Methods

        /// <summary>
        /// Maps each product's barcode id to the CAD model file path read from its stored record;
        /// products with no usable barcode, no stored record or no CADMODEL value are left out.
        /// </summary>
        private Dictionary<int, string> GetTubeProgramFilePath(IContext context, List<IEntity> productList)
        {
            // A null or empty input gives null, not an empty dictionary, so callers must check for
            // null.
            if (productList == null || productList.Count == 0)
                return null;
            var dic = new Dictionary<int, string>();
            var tempDir = SolrozoHelper.GetSolrozoTempRootDir();
            foreach (var product in productList)
            {
                // BarcodeId is read by reflection on the runtime type, so a product type without
                // that property gives null here instead of failing.
                var pi = product.GetType().GetProperty("BarcodeId");
                var barcodeValue = pi == null ? null : pi.GetValue(product);
                var barcode = SolrozoCamWrapperHelper.GetIntValue(barcodeValue, "-1");
                // A null result from GetIntValue also becomes -1, and any negative id skips the
                // product.
                int id = barcode.GetValueOrDefault(-1);
                if (id < 0)
                    continue;
                //get CAD file path
                string filePath = Path.Combine(tempDir, id.ToString()) + ".cdt";
                // The entity is fetched again by Id32 from R_PRODUCT10 so the CAD field is read
                // from the stored record.
                var updatedProduct = context.EntityManager.GetEntity(product.Id32, "R_PRODUCT10");
                if (updatedProduct != null && updatedProduct.GetFieldValueInFile("CADMODEL", ref filePath))
                    dic.Add(id, filePath);
            }

            return dic;
        }

        /// <summary>
        /// Creates one produced reference tube per nest part with a numeric Guid, saves it, adds it
        /// to productList and raises a progress message; the method returns true in every path
        /// shown.
        /// </summary>
        private bool ExportAndCreateSolrozoCamFiles(IContext context, Jalvavel.Solrozo.Base.Model.MaterialData materialData,
            out List<IEntity> productList)
        {
            productList = new List<IEntity>();
            var count = 1;

            foreach (var nestPart in materialData.NestParts)
            {

                // Nest parts whose Guid is not a number are skipped silently and do not advance
                // the progress counter.
                if (long.TryParse(nestPart.Guid, out var nestPartId))
                {
                    var origin = context.EntityManager.GetEntity(nestPartId, "R_NEST_PART01");
                    // Execution continues after the error is raised, so a null origin is still
                    // handed to the creation helper.
                    if (origin == null)
                        RaiseSolrozoCAMError(string.Format("No origin tube found for nestpart: {0}, wsname: {1}", nestPartId, materialData.WsName));
                    var nestPartTube = EntityCreationHelper.CreateToProduceReferenceTube(context,
                        origin,
                        nestPart.Quantity);
                    if (nestPartTube != null)
                    {
                        // Fields are copied from the nest part before Save so the saved entity
                        // holds them.
                        SetNestPartFields(nestPart, nestPartTube, encoder);
                        nestPartTube.Save();
                        productList.Add(nestPartTube);
                        // Progress text such as "2/5 [name]"; the total is the count of all nest
                        // parts, including any skipped for a non-numeric Guid.
                        RaiseSolrozoMessageEvent(string.Format("{0}/{1} [{2}]",
                            count, materialData.NestParts.Count, nestPartTube.DefaultValue));
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(string.Format("{0}/{1} [{2}]", count, materialData.NestParts.Count, ValvoNia.Base.Traduction.TradWord("Error")));
                    }

                    count++;
                }
            }

            return true;
        }

        /// <summary>
        /// Groups messages by identical text and writes one line per distinct text with its count,
        /// for example "A", "A", "B" gives "(2) A" and "(1) B", after a leading newline.
        /// </summary>
        private static StringBuilder SolrozoCamMessages(IErrorMessageList errorMessageList)
        {
            IEnumerable<IGrouping<string, IErrorMessage>> absentFileErrorMessage =
                errorMessageList.GroupBy(x => x.Message);
            var errorMessageCountPairs = absentFileErrorMessage.ToDictionary(x => x.Key, x => x.Count());
            var message = new StringBuilder(Environment.NewLine);
            foreach (var keyValuePair in errorMessageCountPairs)
                message.AppendLine(String.Format(
                    "({0}) {1}", keyValuePair.Value, keyValuePair.Key));
            return message;
        }
        /// <summary>
        /// Finds the machine's default condition for the material matching the grade and thickness;
        /// returns false when the material or the condition is not found.
        /// </summary>
        private bool GetDefaultCondition(Actcut.ResourceManager.ICut3DMachine machine, MaterialData materialData, out IEntity defaultCondition)
        {
            defaultCondition = null;
            var materialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            var material = materialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true);
            var materialEntity = material == null ? null : SolrozoCamHelper.ToEntity(material);
            if (materialEntity != null)
            {
                try
                {
                    defaultCondition = machine.Cut3DMachineInfo.GetDefaultCondition(materialEntity);
                }
                catch
                {
                    // Any exception from the first query is taken as uninitialised machine info:
                    // it is initialised and the query is retried once, and a second failure
                    // propagates.
                    machine.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), machine.MachineEntity);
                    defaultCondition = machine.Cut3DMachineInfo.GetDefaultCondition(materialEntity);
                }
            }
            return defaultCondition != null;
        }
        /// <summary>
        /// Returns the available condition whose Id32 equals materialData.Amperage, or null when
        /// the material, the list or a matching entry is missing.
        /// </summary>
        private IEntity GetLaserCondition(Actcut.ResourceManager.ICut3DMachine machine, MaterialData materialData)
        {
            var materialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            var material = materialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true);
            var materialEntity = material == null ? null : SolrozoCamHelper.ToEntity(material);
            if (materialEntity != null)
            {
                IEnumerable<IEntity> list;
                try
                {
                    list = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEntity);
                }
                catch
                {
                    machine.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), machine.MachineEntity);
                    list = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEntity);
                }
                if (null != list && list.Count() > 0)
                {
                    foreach (var item in list)
                    {
                        // The first match by id wins; later entries with the same id are not seen.
                        if (item.Id32 == materialData.Amperage)
                            return item;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Lists the available conditions as (Id32, DefaultValue) pairs, moving the machine's
        /// default condition to the front, and returns whether any were found.
        /// </summary>
        private bool GetLaserConditionList(Actcut.ResourceManager.ICut3DMachine machine, MaterialData materialData, out List<Tuple<int, string>> laserConditionList)
        {
            IEntity defaultCondition = null;
            laserConditionList = new List<Tuple<int, string>>();

            var materialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            var material = materialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true);
            var materialEntity = material == null ? null : SolrozoCamHelper.ToEntity(material);
            if (materialEntity != null)
            {
                IEnumerable<IEntity> itemList;
                try
                {
                    itemList = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEntity);
                }
                catch
                {
                    machine.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), machine.MachineEntity);
                    itemList = machine.Cut3DMachineInfo.GetAvailableConditionForMaterialList(materialEntity);
                }
                if (null != itemList)
                    GetDefaultCondition(machine, materialData, out defaultCondition);
                if (null != itemList && itemList.Count() > 0)
                {
                    using (var ent = itemList.GetEnumerator())
                    {
                        while (ent.MoveNext())
                        {
                            var item = ent.Current;
                            // The default is inserted at index 0 wherever it occurs in the
                            // sequence, for example ids 3, 7, 9 with default 7 give 7, 3, 9.
                            if (defaultCondition != null && item.Id32 == defaultCondition.Id32)
                                laserConditionList.Insert(0, new Tuple<int, string>(item.Id32, item.DefaultValue));
                            else
                                laserConditionList.Add(new Tuple<int, string>(item.Id32, item.DefaultValue));
                        }
                    }
                }
            }

            return laserConditionList?.Count > 0;
        }
        #endregion
    }
}
