/*
 * Builds the request objects sent to the remote nesting application and opens its resource editors
 * for a cutting machine. CreateRemoteCreateNestingData orders stock by priority and stock type,
 * then resolves stock and part entities through the stock and part managers. It picks the
 * machine's default cut condition for the first part's material and adds the parts and formats.
 * CreateRemoteEditNestingData builds an edit request from stock ids, parts and existing nestings,
 * which TryEditNesting passes to the remote control. TryEditResources and TryEditResource3D open a
 * 2D or 3D resource editor for the machine's entity and return what WaitForResponse reports.
 */
using Actcut.ActcutRemoteControl;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;

using WrapperInterface = Jalvavel.SolrozoCam.Wrapper.Interface;
using WrapperModel = Jalvavel.SolrozoCam.Wrapper.Model;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, WrapperInterface.ISolrozoCamUI
    {
        private RemoteCreateNestingData CreateRemoteCreateNestingData(List<long> aListForPlate, string reference, WrapperModel.SolrozoCamCuttingMachine cuttingMachine, List<StockPlate> orderedStockPlateList)
        {
            // A null or empty stock list gives null straight away. Every later lookup that finds
            // nothing also ends the method with null, so callers must handle null instead of an
            // empty request.
            if (orderedStockPlateList is null || orderedStockPlateList.Count == 0) return null;  
            
            // Plates without a priority get 9999, so they sort after any plate with a lower
            // priority. For example, priorities 2, null, 1 give groups 1, 2, 9999. OrderBy is
            // stable, so plates with equal priority keep their input order.
            var stockPlateGroups = orderedStockPlateList.OrderBy(plt => plt.Priority ?? 9999).
                GroupBy(st => st.Priority ?? 9999);

            List<StockPlate> orderedStockPlates = new List<StockPlate>();

            // Inside each priority group, Plate stock comes first, then Cpl, Frame, TUBE and
            // UserProfile. Stock of any other type is dropped here, and only orderedStockPlates is
            // used from now on.
            foreach (IGrouping<int, StockPlate> myOrderGroup in stockPlateGroups)
            {
                orderedStockPlates.AddRange(myOrderGroup.ToList().
                    Where(dorrevikPlt => (dorrevikPlt.StockType == StockType.Plate)));

                orderedStockPlates.AddRange(myOrderGroup.ToList().
                    Where(dorrevikPlt => (dorrevikPlt.StockType == StockType.Cpl)));

                orderedStockPlates.AddRange(myOrderGroup.ToList().
                    Where(dorrevikPlt => (dorrevikPlt.StockType == StockType.Frame)));

                orderedStockPlates.AddRange(myOrderGroup.ToList().
                    Where(dorrevikPlt => (dorrevikPlt.StockType == StockType.TUBE)));

                orderedStockPlates.AddRange(myOrderGroup.ToList().
                    Where(dorrevikPlate => dorrevikPlate.StockType == StockType.UserProfile));
            }

            SolrozoCamStockManager rmS = new SolrozoCamStockManager(_SolrozoCamContext);
            // The stock manager turns the ordered plates into reference ids. An empty or null id
            // list ends the method with null.
            List<long> pameViewGlobalRectangleRefList = rmS.GetSolrozoCamStockPlateRefList(orderedStockPlates);


            if (pameViewGlobalRectangleRefList is null || pameViewGlobalRectangleRefList.Count == 0) return null;
            else
            {
                var resourceFormats = rmS.GetEntityListFromGuid(pameViewGlobalRectangleRefList);
                // Count() walks the returned sequence only to test whether it is empty.
                if (resourceFormats is null || resourceFormats.Count() == 0) return null;

                ICutMachine machine = new SolrozoCamCuttingMachineManager(_SolrozoCamContext).GetCutMachine(cuttingMachine.Id).ToCutMachine();
                if (machine == null) return null;

                // Parts are resolved through the part manager, which is built with this cutting
                // machine.
                var listOfParts = GetListOfParts(aListForPlate, cuttingMachine);

                if (listOfParts == null || listOfParts.Count() == 0) return null;

                // Material is read from the first part only, and the single default cut condition
                // chosen from it applies to the whole request.
                var material = listOfParts.First().
                        GetFieldValueAsEntity(Resources.Sp_Solrozo_Base_Resources.EntityResource_Field_Material);
                if (material == null) return null;

                var defaultCondition = machine.CutMachineInfo.GetDefaultCondition(material);

                var data = new RemoteCreateNestingData()
                {
                    Reference = reference,
                    CutMachineEntity = machine.MachineEntity,
                    CutConditionEntity = defaultCondition,
                    MaterialEntity = material
                };

                // Parts are added to the request before any format.
                foreach (var part in listOfParts) data.AddPart(part);

                foreach (var format in resourceFormats)
                {
                    StockPlate tmpStock = null;
                    // Each format entity is matched back to its stock plate by Id. A match carries
                    // the plate's quantity and its left, right, top and bottom gaps; otherwise the
                    // format is added through the overload without them. If two plates share an
                    // Id, the first one in priority order wins.
                    tmpStock = orderedStockPlates.FirstOrDefault(sp => sp.Id == format.Id);

                    if (tmpStock != null)
                    {
                        data.AddFormat(format, tmpStock.Quantity, tmpStock.GapLeft, tmpStock.GapRight, tmpStock.GapTop, tmpStock.GapBottom);
                    }
                    else
                    {
                        data.AddFormat(format);
                    }
                }
                return data;
            }
        }

        /// <summary>
        /// Unlike the create path, this sets no reference, material or cut condition and does not
        /// reorder stock. Each entity in pameView is added as an existing nesting, and pameView is
        /// enumerated without a null check.
        /// </summary>
        private RemoteEditNestingData CreateRemoteEditNestingData(List<long> aListForPlate, List<long> bListForPlate, WrapperModel.SolrozoCamCuttingMachine cuttingMachine,
             IEnumerable<IEntity> pameView)
        {
            var resources = GetResources(bListForPlate);
            // An empty or null resource list, a missing machine or an empty part list each give
            // null.
            if (resources is null || resources.Count() == 0) return null;

            ICutMachine machine = new SolrozoCamCuttingMachineManager(_SolrozoCamContext).GetCutMachine(cuttingMachine.Id).ToCutMachine();
            if (machine == null) return null;

            var parts = GetListOfParts(aListForPlate, cuttingMachine);

            if (parts == null || parts.Count() == 0) return null;

            var data = new RemoteEditNestingData();
            foreach (var part in parts) data.AddPart(part);
            foreach (var resource in resources) data.AddFormat(resource);
            foreach (var flat in pameView) data.AddNesting(flat);

            return data;
        }

        /// <summary>
        /// Resolves stock entities straight from the given ids, with no ordering or gap data.
        /// </summary>
        private IEnumerable<IEntity> GetResources(List<long> stockIds)
        {
            var rmStock = new SolrozoCamStockManager(_SolrozoCamContext);
            return rmStock.GetEntityListFromGuid(stockIds);
        }

        private IEnumerable<IEntity> GetListOfParts(List<long> partIds, WrapperModel.SolrozoCamCuttingMachine  cuttingMachine)
        {
            var rmPart = new SolrozoCamPartManager(_SolrozoCamContext, cuttingMachine);
            return rmPart.GetEntityListFromGuid(partIds);
        }

        private string GetDeviceName(Langue language)
        {
            // Any Langue value without a case below keeps this default of "English".
            string deviceName = "English";

            switch (language)
            {
                case Langue.ESPAGNOL:
                    deviceName = "Spanish";
                    break;
                case Langue.FRANCAIS:
                    deviceName = "French";
                    break;
                case Langue.ITALIEN:
                    deviceName = "Italian";
                    break;
                case Langue.ANGLAIS:
                    deviceName = "English";
                    break;
                case Langue.ALLEMAND:
                    deviceName = "German";
                    break;
                case Langue.JAPONAIS:
                    deviceName = "Japanese";
                    break;
                case Langue.RUSSE:
                    deviceName = "Russian";
                    break;
                case (Langue)16: // Czech: another version's language, in no Langue member here (chosen value)
                    deviceName = "Czech";
                    break;
                case Langue.PORTUGAIS:
                    deviceName = "Portuguese";
                    break;
                case Langue.HOLLANDAIS:
                    deviceName = "Dutch";
                    break;
                case Langue.CHINOIS:
                    deviceName = "Chinese";
                    break;
                case Langue.POLONAIS:
                    deviceName = "Polish";
                    break;
                case Langue.TURQUE:
                    deviceName = "Turkish";
                    break;
            }

            return deviceName;
        }

        protected void RaiseSolrozoCAMStarted(int processId)
        {
            // The delegate is copied to a local before the null test, so a handler removed by
            // another thread between the test and the call cannot cause a null dereference.
            Solrozo.Base.Interfaces.Started chanHandler = SolrozoCAMStarted;
            if (chanHandler == null) return;
            chanHandler(processId);
        }

        private bool TryEditNesting(List<long> aListForPlates, List<long> bListForPlates, WrapperModel.SolrozoCamCuttingMachine cuttingMachine,
            IEnumerable<IEntity> pameView, ref IRemoteControlId jobId, ref IErrorMessageList errorMsi)
        {
            // Starts as false so that an exception with an unlisted HResult returns false.
            bool booleanFunction = false;
            // The request is built before the try block, so an exception thrown while building it
            // is not caught here.
            var data = CreateRemoteEditNestingData(aListForPlates, bListForPlates, cuttingMachine, pameView);

            try
            {
                // After a normal return, true is reported whatever errorMsi holds. The caller
                // reads jobId and errorMsi through the ref parameters.
                jobId = SolrozoCamRemoteControl.EditNesting(data, ref errorMsi);
                booleanFunction = true;
            }
            catch (WpmTaskException e)
            {
                // A WpmTaskException with exactly this HResult also counts as success, but jobId
                // keeps the value it had on entry. Any other HResult returns false, and exceptions
                // of other types propagate to the caller.
                if (e.HResult == -2147467260)
                {
                    booleanFunction = true;
                }
            }
            return booleanFunction;
        }

        private bool TryEditResources(WrapperModel.SolrozoCamCuttingMachine cuttingMachine, RscEditorTypeAction editType)
        {
            var booleanFunction = true;

            Log.WriteLog(LogEventType.Debug, string.Format("EditResource requested for machine :{0} with action :{1}", cuttingMachine, editType), "", "");

            // The machine entity is looked up through the 2D machine manager from the wrapper
            // machine's Id.
            var entity = new SolrozoCamCuttingMachineManager(_SolrozoCamContext).GetCutMachine(cuttingMachine.Id).ToCutMachine().MachineEntity;

            // An entity Id of -1 returns false before any editor is opened or awaited.
            if (entity.Id == -1) return false;

            var machineName = string.Empty;
            IRemoteControlId @object = null;
            IErrorMessageList errorMsi = null;

            // Only ConfigureFormatCatalog opens the parameter editor and passes "MachineName" on
            // to WaitForResponse. Every other action opens the general resource editor and passes
            // a null name.
            switch (editType)
            {
                case RscEditorTypeAction.ConfigureFormatCatalog:
                    machineName = "MachineName";
                    @object = SolrozoCamRemoteControl.EditResourceParameter(entity, ref errorMsi);
                    break;

                default:
                    machineName = null;
                    @object = SolrozoCamRemoteControl.EditResource(entity, ref errorMsi);
                    break;
            }


            Log.WriteLog(LogEventType.Debug, string.Format("EditResource Application returned :{0}", @object), "", "");

            // The true set at the start is always replaced by the result of WaitForResponse. It
            // receives the remote-control id, the error list, 0 and the name chosen in the switch.
            booleanFunction = WaitForResponse(@object, errorMsi, 0, machineName);

            Log.WriteLog(LogEventType.Debug, string.Format("The results of the formats changes is :{0}", booleanFunction), "", "");


            return booleanFunction;
        }

        private bool TryEditResource3D(WrapperModel.SolrozoCamCuttingMachine cuttingMachine, RscEditorTypeAction editType)
        {
            var booleanFunction = true;

            Log.WriteLog(LogEventType.Debug, string.Format("EditResource 3D requested for machine :{0} with action :{1}", cuttingMachine, editType), "", "");

            // Same flow as TryEditResources, but the entity comes from the 3D machine manager.
            var entity = new SolrozoCam3DCuttingMachineManager(_SolrozoCamContext).GetCut3DMachine(cuttingMachine.Id).ToCutMachine().MachineEntity;

            if (entity.Id == -1) return false;

            var machineName = string.Empty;
            IRemoteControlId @object = null;
            // No initial value is needed because each branch assigns errorMsi through an out
            // parameter.
            IErrorMessageList errorMsi;

            switch (editType)
            {
                // NumericalEditorParameters opens the 3D parameter editor with "MachineName", and
                // EditResource3DTypesReference opens the 3D info editor. Any other action opens
                // the plain 3D resource editor, and both of those branches pass a null name.
                case RscEditorTypeAction.NumericalEditorParameters:
                    machineName = "MachineName";
                    @object = SolrozoCamRemoteControl.EditResource3DParameters(entity, out errorMsi);
                    break;

                case RscEditorTypeAction.EditResource3DTypesReference:
                    machineName = null;
                    @object = SolrozoCamRemoteControl.EditResource3DInfo(entity, out errorMsi);
                    break;

                default:
                    machineName = null;
                    @object = SolrozoCamRemoteControl.EditResource3D(entity, out errorMsi);
                    break;

            }


            Log.WriteLog(LogEventType.Debug, string.Format("EditResource 3D Application returned :{0}", @object), "", "");

            // The result here likewise comes only from WaitForResponse. The log line below uses
            // the same "formats changes" text as the 2D method.
            booleanFunction = WaitForResponse(@object, errorMsi, 0, machineName);

            Log.WriteLog(LogEventType.Debug, string.Format("The results of the formats changes is :{0}", booleanFunction), "", "");


            return booleanFunction;
        }

    }
}
