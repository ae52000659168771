// Written here: the interface did not come with the commit; it holds what GatewayApi gives and HmiHelper calls.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Jalvavel.Hmi.Gateway.Model;

namespace Jalvavel.Hmi.Gateway.Api
{
    /// <summary>
    /// The calls of the machine's gateway.
    /// </summary>
    public interface IGatewayApi : Jalvavel.Hmi.Gateway.Client.IApiAccessor
    {
        Version RensarenVersion { get; }

        string GetVersion(int operationIndex = 0);

        Jalvavel.Hmi.Gateway.Model.Login200Response Login(Jalvavel.Hmi.Gateway.Model.LoginRequest loginRequest = null, int operationIndex = 0);

        Jalvavel.Hmi.Gateway.Model.AlarmToShowResponse GetAlarmsToShow(int operationIndex = 0);

        Jalvavel.Hmi.Machine.Model.GetStatus200Response GetStatus(int operationIndex = 0);

        JObject GetMachineSetup(int operationIndex = 0);

        Jalvavel.Hmi.Gateway.Model.ResponseModel<Jalvavel.Hmi.Gateway.Model.TaskInfo> Import(object body = null, int operationIndex = 0);

        List<Jalvavel.Hmi.Machine.Model.RTMRecord> GetRTMBackLogs(int recordType, string filter, int operationIndex = 0);

        List<Jalvavel.Hmi.Logs.Model.ProductionFeedback> GetProductionLog(string filter = null, int operationIndex = 0);

        List<Jalvavel.Hmi.Gateway.Model.ToolListRecord> GetTools(int showTools = 1, int operationIndex = 0);

        Jalvavel.Hmi.Gateway.Model.ToolDetails GetToolDetails(Jalvavel.Hmi.Gateway.Model.ToolDetailFilter toolDetailFilter = null, int operationIndex = 0);

        List<Jalvavel.Hmi.Gateway.Model.ToolHolderListRecord> GetToolHolders(int operationIndex = 0);

        List<Jalvavel.Hmi.Machine.Model.ToolTableRecord> GetToolRanges(Jalvavel.Hmi.Gateway.Model.PLMToolTableFilter pLMToolTableFilter = null, int operationIndex = 0);

        List<Jalvavel.Hmi.Gateway.Model.MachineMaintenances> GetRequiredMachineMaintenances(bool showFinished, int operationIndex = 0);

        Jalvavel.Hmi.Gateway.Model.ProgramCodeInfo GetProgramCodeInfo(int operationIndex = 0);

        Jalvavel.Hmi.Gateway.Model.ProfileDetails GetProfileDetails(Jalvavel.Hmi.Gateway.Model.ProfileFilter profileFilter = null, int operationIndex = 0);

        Jalvavel.Hmi.Gateway.Model.ProfilingDataResponse GetProfilingData(int operationIndex = 0);

        Jalvavel.Hmi.Gateway.Model.LinearNesting GetLinearNesting(long id, int operationIndex = 0);

        List<Jalvavel.Hmi.Gateway.Model.PLMNotification> GetAlarmLog(Jalvavel.Hmi.Gateway.Model.PLMNotificationFilter pLMNotificationFilter = null, int operationIndex = 0);

        void PutToastMessage(Jalvavel.Hmi.Gateway.Model.ExternalMessage externalMessage = null, int operationIndex = 0);

        Dictionary<Byte, Jalvavel.Hmi.Gateway.Model.HandlingElement[]> GetHandlingPieces(int operationIndex = 0);

        Jalvavel.Hmi.Gateway.Model.MachineConfiguration GetMachineConfiguration(int operationIndex = 0);

        Jalvavel.Hmi.Gateway.Model.MachineMacrosConfiguration GetMachineMacrosConfiguration(int operationIndex = 0);

        Dictionary<String, String> GetMachineMacroImages(int macroType, int operationIndex = 0);

        Jalvavel.Hmi.Gateway.Model.PlantHandlingConfiguration GetHandlingConfiguration(int operationIndex = 0);

        System.IO.Stream GetFeasibilityBinaries(int operationIndex = 0);

        List<Jalvavel.Hmi.Gateway.Model.Culture> GetCultures(int operationIndex = 0);

        List<Jalvavel.Hmi.Gateway.Model.Translation> GetTranslationsInner(string culture, string filter = null, int operationIndex = 0);

        Dictionary<string, MachineParameter> PatchMachineParameters(IEnumerable<string> parameterCodes, int operationIndex = 0);

        Jalvavel.Hmi.Gateway.Model.GraphicsResponse GetGraphics(Jalvavel.Hmi.Gateway.Model.GraphicsFilter graphicsFilter = null, int operationIndex = 0);

        String GetProgramGraphics(long programId, int operationIndex = 0);

        void SetProgramGraphics(Jalvavel.Hmi.Machine.Model.ProgramGraphicContentItem programGraphicContentItem = null, int operationIndex = 0);

        String GetPieceGraphics(long pieceId, int operationIndex = 0);

        void SetPieceGraphics(Jalvavel.Hmi.Machine.Model.PieceGraphicContentItem pieceGraphicContentItem = null, int operationIndex = 0);
    }
}
