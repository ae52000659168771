/*
 * Wraps an HTTP gateway client for an HMI machine service, offering typed calls for status,
 * translations, tools, graphics, production logs, alarms, configuration and toast messages. Every
 * public call first runs PutRestClientOnChange, which builds the client once from the address and
 * stage port and then attaches the bearer token held from the last login. The constructor reads
 * the service version first, because the default credentials and several request formats depend on
 * it, and then logs in. Most gateway failures are rethrown as HmiHelperException carrying the HTTP
 * status code.
 */
namespace Jalvavel.Hmi;

using Newtonsoft.Json;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Hmi.Gateway.Api;
using Jalvavel.Hmi.Gateway.Api.Model;
using Jalvavel.Hmi.Gateway.Client;
using Jalvavel.Hmi.Gateway.Model;
using Jalvavel.Hmi.Logs.Model;
using Jalvavel.Hmi.Machine.Model;
using Jalvavel.Hmi.Models;
using Jalvavel.Hmi.Processes;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;

/// <summary>
/// Exposes operation to interact with HMI rensaren
/// </summary>
public class HmiHelper : IDisposable
{
    /// <summary>
    /// Shared instance returned by Instance; InitializeAsSingleton replaces it, and so does any
    /// constructor whose version call succeeds.
    /// </summary>
    static private HmiHelper _instance;
    private string _netAddress;
    private string _userName;
    private string _password;
    private string _machineName;
    /// <summary>
    /// Its numeric value is added to BasePort to choose the service port, so the stage must be set
    /// before the client is built.
    /// </summary>
    private HmiServiceLifecycleStage _stage;
    /// <summary>
    /// Holds the tokens from the last Login or refresh; stays null until a login succeeds and is
    /// cleared by Dispose.
    /// </summary>
    private Login200Response? _loginResponse;
    /// <summary>
    /// Created lazily by PutRestClientOnChange; its URL is fixed when it is created.
    /// </summary>
    private IGatewayApi _gatewayApi;
    private const int PortStep1 = 1000;
    private const int PortStep2 = 1100;
    private const int PortStep3 = 1300;
    private const int BasePort = 4000;
    private bool _disposed;

    private string httpUrl
    {
        get
        {
            // A stage whose numeric value is 1100 would give port 4000 + 1100 = 5100 on the
            // configured address.
            return string.Format("http://{0}:{1}", _netAddress, BasePort + (int)_stage);
        }
    }

    /// <summary>
    /// When RensarenVersion is null, the .NET Version comparison yields false, so the older account
    /// name is chosen.
    /// </summary>
    internal string defaultUser => RensarenVersion >= new Version(1, 27, 0) ? "machine_supervisor" : "guest";

    /// <summary>
    /// Uses a lower version threshold than defaultUser, so a version from 1.25.2 up to but not
    /// including 1.27.0 pairs the older user name with the newer password.
    /// </summary>
    internal string defaultPassword => RensarenVersion >= new Version(1, 25, 2) ? "<default-password>" : "guest";

    /// <summary>
    /// Gets the Helper Instance
    /// </summary>
    public static HmiHelper Instance
    {
        get
        {
            // Creates a localhost helper on first access only if no instance was set before; this
            // lazy assignment has no locking.
            return _instance ??= new HmiHelper("localhost");
        }
    }

    /// <summary>
    /// Filled by the gateway client after a version call; it reads _gatewayApi directly, so it
    /// throws if no client has been built yet.
    /// </summary>
    public Version? RensarenVersion => _gatewayApi.RensarenVersion;

    /// <summary>
    /// Must be called ones before to get singleton Instance
    /// </summary>
    /// <param name="userName">(Optionnal if address is localhost)</param>
    /// <param name="password">(Optionnal if address is localhost)</param>
    /// <param name="machineName">(Optionnal)</param>
    public static void InitializeAsSingleton(string netAddress, string? userName = null, string? password = null, string? machineName = null, HmiServiceLifecycleStage stage = HmiServiceLifecycleStage.Prod)
    {
        // The constructor may already have set _instance to the new object; this assignment also
        // covers the case where construction failed part way.
        _instance = new HmiHelper(netAddress, userName, password, machineName, stage);
    }

    private string _currentCulture = string.Empty;

    public HmiHelper(string netAddress, string? userName = null, string? password = null, string? machineName = null, HmiServiceLifecycleStage stage = HmiServiceLifecycleStage.Prod)
    {
        _netAddress = netAddress;
        // A blank machine name falls back to the network address, and that value is sent with
        // every login request.
        _machineName = string.IsNullOrWhiteSpace(machineName) ? netAddress : machineName;
        _stage = stage;

        // The version call runs before the credentials are chosen because defaultUser and
        // defaultPassword depend on RensarenVersion, which the gateway client fills in. Any failure
        // here is swallowed, so the helper can exist without being logged in or registered as the
        // singleton.
        try
        {
            PutRestClientOnChange();

            _gatewayApi.GetVersion(0);

            _userName = userName ?? defaultUser;
            _password = password ?? defaultPassword;
            _instance = this;

            CreateAccessToken();
        }
        catch (Exception)
        {
            // Do everything we can so as to not get stuck when creating the helper !
        }
    }

    /// <summary>
    /// Assembles a status snapshot from four gateway reads: cultures, version, status and the alarm
    /// to show. Only ApiException yields null; any other exception propagates to the caller.
    /// </summary>
    public Models.MachineStatus? GetMachineStatus()
    {
        try
        {
            var status = new Models.MachineStatus();

            PutRestClientOnChange();
            
            {
                var cultures = _gatewayApi.GetCultures();
                // Keeps only cultures whose Id is a key of MachineCultureMap, so cultures the
                // helper cannot map are dropped.
                status.CulturesAvailable = cultures?.Where(c => MachineCulture.MachineCultureMap.ContainsKey(c.Id)).Select(c => new MachineCulture(c.Id, c.Name)).ToList();
            }

            // The version arrives with JSON quotes, which are removed before storing.
            status.RensarenVersion = _gatewayApi.GetVersion()?.Replace("\"", "");

            {
                // The status response holds one of two shapes: Infos directly, or an InfosResponse
                // whose Result holds the same fields. If it holds neither, the name, plant and
                // culture fields keep their defaults.
                GetStatus200Response br = _gatewayApi.GetStatus(0);
                var isInfos = br.ActualInstance is Infos;
                Infos? infos;
                InfosOld? infoOld;

                if (isInfos)
                {
                    infos = br.ActualInstance as Infos;

                    status.MachineName = infos?.MachineName;
                    status.PlantName = infos?.PlantName;
                    status.DefaultCulture = infos?.DefaultCulture;
                    status.MachineStatusKey = infos?.MachineStatus?.LocalizationKey;
                    // A missing status condition is stored as -1 rather than null.
                    status.MachineStatusCondition = (int?)infos?.MachineStatus?.StatusCondition ?? -1;
                }
                else
                {
                    var isInfosResponse = br.ActualInstance is InfosResponse;
                    if (isInfosResponse)
                    {
                        infoOld = (br.ActualInstance as InfosResponse).Result;
                        status.MachineName = infoOld?.MachineName;
                        status.PlantName = infoOld?.PlantName;
                        status.DefaultCulture = infoOld?.DefaultCulture;
                        status.MachineStatusKey = infoOld?.MachineStatus?.LocalizationKey;
                        status.MachineStatusCondition = (int?)infoOld?.MachineStatus?.StatusCondition ?? -1;
                    }
                }
            }

            {
                var alarmResponse = _gatewayApi.GetAlarmsToShow();
                // Each missing alarm field falls back to a sentinel: -1 for the numbers,
                // DateTime.MinValue for the date and an empty string for the texts.
                status.AlarmType = (int?)alarmResponse?.Result?.Type ?? -1;
                status.AlarmNumber = (int?)alarmResponse?.Result?.Number ?? -1;
                status.AlarmParameter = (int?)alarmResponse?.Result?.Parameter ?? -1;
                status.AlarmNotificationDate = alarmResponse?.Result?.NotificationDate ?? DateTime.MinValue;
                status.AlarmNotificationCode = alarmResponse?.Result?.NotificationCode ?? string.Empty;
                status.AlarmLocalizationKey = alarmResponse?.Result?.LocalizationKey ?? string.Empty;
                status.AlarmAdditionalInfos = alarmResponse?.Result?.AdditionalInfos;

                if (!string.IsNullOrWhiteSpace(status.AlarmLocalizationKey))
                {
                    // Translating makes further gateway calls and may fix _currentCulture for the
                    // rest of this helper's life.
                    status.AlarmMessage = Translate(status.AlarmLocalizationKey);
                }
            }

            return status;
        }
        catch (ApiException)
        {
            return null;
        }
    }

    /// <summary>
    /// Get dictionnary containing list of machine translations in dictionary format for the specified culture (i.e. en_EN, fr_FR, de_DE ...)
    /// Or the current machine culture if culture empty
    /// </summary>
    public List<MachineTranslation> GetTranslations(string culture)
    {
        // The converted language is tagged onto each MachineTranslation that is built below.
        var lang = MachineCulture.MachineCulture2PlmLang(culture);

        PutRestClientOnChange();

        // A null version also takes this branch, because the Version less-than operator treats
        // null as lower. An unset revision counts as -1, so a three-part 1.27.3 also compares
        // lower than 1.27.3.0.
        if (RensarenVersion < new Version(1, 27, 3, 0))
        {
            var translations = _gatewayApi.GetTranslationsInner(culture, "translations");

            // Entries whose MachineTranslation reports an Error are dropped instead of failing the
            // whole list.
            return translations.Select(t => new MachineTranslation(t, lang)).Where(mt => mt.Error == null).ToList();
        }
        else
        {
            var translations = _gatewayApi.GetTranslationsInner(culture, "translations");
            var culTranslations = new List<MachineTranslation>();

            foreach (var tr in translations)
            {
                // In this format each returned entry's Value is a JSON object mapping keys to
                // texts, and it is flattened into one translation per pair.
                var dict = JsonConvert.DeserializeObject<Dictionary<string, string>>(tr.Value);
                var mtrs = dict.Select(kvp => new MachineTranslation(new Translation(kvp.Key, kvp.Value), lang));

                culTranslations.AddRange(mtrs);
            }

            return culTranslations;
        }
    }

    /// <summary>
    /// Get the localized string for the given key and the current machine localization.
    /// </summary>
    public string? Translate(string key)
    {
        PutRestClientOnChange();
        CheckOptimalCulture(Variables.Langue);

        if (RensarenVersion < new Version(1, 27, 3, 0))
        {
            // The older path downloads the whole translation set on every call and returns the
            // first entry whose Key matches, or null.
            var translations = GetTranslations(_currentCulture);
            MachineCulture.MachineCulture2PlmLang(_currentCulture);

            return translations != null ? translations.Where(entry => entry.Key == key).Select(entry => entry.Value).FirstOrDefault() : null;
        }
        else
        {
            // The newer path asks the gateway to filter by name, so only the matching entry is
            // sent back; a missing key returns null.
            var strFilter = "name eq " + key;
            var ptr = _gatewayApi.GetTranslationsInner(_currentCulture, strFilter, 0).FirstOrDefault();

            return ptr == null ? null : ptr.Value;
        }
    }

    /// <summary>
    /// Runs only while _currentCulture is blank. The culture mapped from lng is used if the gateway
    /// offers it; otherwise the first key of MachineCultureMap is used.
    /// </summary>
    private void CheckOptimalCulture(Langue lng)
    {
        if (string.IsNullOrWhiteSpace(_currentCulture))
        {
            var cultureCol = _gatewayApi.GetCultures();
            var optimalCulture = MachineCulture.PlmLang2MachineCulture(lng);

            if (cultureCol.Any(c => c.Id == optimalCulture))
            {
                _currentCulture = optimalCulture;
            }
            else
            {
                _currentCulture = MachineCulture.MachineCultureMap.First().Key;
            }
        }
    }

    /// <summary>
    /// Issues one GetTools request and then one detail request per tool, so the call count grows
    /// with the number of tools.
    /// </summary>
    public List<ToolDescription> GetToolsWithDetails()
    {
        PutRestClientOnChange();

        var tools = _gatewayApi.GetTools(showTools: 1);
        var toolDescriptions = new List<ToolDescription>();

        foreach (var tool in tools)
        {
            var newTool = new ToolDescription
            {
                Id = tool.Id,
                Type = tool.ToolType,
                Code = tool.Code,
                Percentage = tool.Percentage ?? -1,
                IsInSetup = tool.IsInSetup,
                Status = tool.Status,
            };

            var toolDetails = _gatewayApi.GetToolDetails(new ToolDetailFilter()
            {
                ConversionSystem = 1,
                Id = tool.Id,
                QuickAccessOnly = false,
            });

            newTool.Attributes = toolDetails.Attributes;

            toolDescriptions.Add(newTool);
        }

        return toolDescriptions;
    }

    /// <summary>
    /// Get heavy info for each currently setup tool
    /// </summary>
    public List<ToolListRecord> GetTools()
    {
        PutRestClientOnChange();
        return _gatewayApi.GetTools(showTools: 1);
    }

    /// <summary>
    /// Get the provided tool Details (yeah I don't say!)
    /// </summary>
    /// <param name="toolId">The Database Id of the tool</param>
    /// <returns>A ToolDetails Dto instance</returns>
    public ToolDetails GetToolDetails(int toolId)
    {
        PutRestClientOnChange();
        return _gatewayApi.GetToolDetails(new ToolDetailFilter
        {
            ConversionSystem = 1, // Metric system!
            Id = toolId,
            QuickAccessOnly = false
        });
    }

    /// <summary>
    /// Get every tool holder (yeah I don't say!)
    /// </summary>
    public List<ToolHolderListRecord> GetToolHolders()
    {
        PutRestClientOnChange();
        return _gatewayApi.GetToolHolders();
    }

    /// <summary>
    /// Get tool table hard to describe.
    /// </summary>
    /// <param name="toolType">The type of the tool tabel to fetch</param>
    public List<ToolTableRecord> GetToolTable(ToolTableRecordType toolType)
    {
        PutRestClientOnChange();

        var toolTableRangeRequest = new PLMToolTableFilter
        {
            RecordType = (int) toolType,
            ConversionSystem = 1
        };

        return _gatewayApi.GetToolRanges(toolTableRangeRequest);
    }

    ///<summary>
    /// Get machine setup and solution results like the code generator combination for the current cutting process
    ///</summary>
    public object GetMachineSetup()
    {
        PutRestClientOnChange();
        return _gatewayApi.GetMachineSetup();
    }

    ///<summary>
    /// Get the program graphic representation serialized in a string or null if it failed
    ///</summary>
    ///<param name="programId">programId to get or 0 for the current one</param>
    ///<returns>Returns string or null if no data</returns>
    public string GetProgramGraphics(long programId)
    {
        PutRestClientOnChange();
        try
        {
            return _gatewayApi.GetProgramGraphics(programId);
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, "", string.Empty);
        }
    }

    /// <summary>
    /// Save to machine a program graphic text that is the serialisation of a WpfSvgViewer content 
    /// </summary>
    /// <param name="programId">The programId to save</param>
    /// <param name="serializedData">The content of the graphic</param>
    public bool SetProgramGraphics(long programId, string serializedData)
    {
        PutRestClientOnChange();
        try
        {
            _gatewayApi.SetProgramGraphics(new ProgramGraphicContentItem
            {
                ProgramId = programId,
                Content = serializedData
            });

            return true;
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, "", string.Empty);
        }
    }

    /// <summary>
    /// Get the Requested piece graphic representation
    /// </summary>
    /// <param name="pieceId">the id of the piece</param>
    public string GetPieceGraphics(long pieceId)
    {
        PutRestClientOnChange();
        try
        {
            _gatewayApi.GetPieceGraphics(pieceId);

            return null;
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, "", string.Empty);
        }
    }

    /// <summary>
    /// Put a graphic representation in PLM 
    /// </summary>
    /// <param name="pieceId">id of the piece</param>
    /// <param name="serializedData">Graphic representation</param>
    public bool SetPieceGraphics(long pieceId, string serializedData)
    {
        PutRestClientOnChange();
        try
        {
            _gatewayApi.SetPieceGraphics(new PieceGraphicContentItem
            {
                PieceId = pieceId,
                Content = serializedData
            });

            return true;
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, "", string.Empty);
        }
    }

    /// <summary>
    /// Send objects
    /// </summary>
    public TaskInfo SendObjects(ObjectsListCollection objectCollection)
    {
        PutRestClientOnChange();
        try
        {
            // The collection is sent as indented JSON text to the gateway's import endpoint, and
            // the task info from the response is returned.
            var content = JsonConvert.SerializeObject(objectCollection, Formatting.Indented);
            var response = _gatewayApi.Import(content);

            return response.Result;
        }
        catch (ApiException e)
        {
            var errorMessage = "";
            var title = "T882";
            var httpStatusCode = (HttpStatusCode)e.ErrorCode;

            try
            {
                // The error body is read as a JSON dictionary. A string message wins; if message
                // exists but is not a string, message_details is used instead.
                var errorContent = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(e.ErrorContent.ToString());

                if (errorContent["message"] is string)
                {
                    errorMessage = (string) errorContent["message"];
                }
                else if (errorContent.ContainsKey("message_details"))
                {
                    errorMessage = errorContent["message_details"].Content();
                }
            }
            catch
            {
                // Any parse failure, including a body with no message key (the indexer throws),
                // falls back to the raw error content as the message.
                errorMessage = e.ErrorContent.ToString();
            }

            throw new HmiHelperException(httpStatusCode, title, errorMessage);
        }
    }

    /// <summary>
    /// Fetches RTM backlog records of the given mode, optionally limited to records strictly after
    /// startFrom.
    /// </summary>
    public List<RTMRecord> GetRTMBackLogs(RTMBackLogType mode, DateTime? startFrom = null)
    {
        PutRestClientOnChange();
        
        try
        {
            string? filter = null;

            if (startFrom != null)
            {
                if (startFrom.Value.Kind != DateTimeKind.Utc)
                {
                    // Local and Unspecified values are both converted as local time, so the filter
                    // is always sent in UTC.
                    startFrom = startFrom.Value.ToUniversalTime();
                }

                // Invariant culture, second precision and quotes around the timestamp;
                // milliseconds are dropped.
                filter = string.Format(System.Globalization.CultureInfo.InvariantCulture, "timestamp gt '{0:yyyy-MM-ddTHH:mm:ss}'", startFrom.Value);
            }

            return _gatewayApi.GetRTMBackLogs((int)mode, filter, 0);
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, "T863", string.Empty);
        }
    }

    /// <summary>
    /// Builds an optional filter from a date condition and a parent type, joined by " and ". It
    /// asks for the production log and returns whatever the gateway sends back.
    /// </summary>
    public List<ProductionFeedback> GetProductionFeedback(DateTime? startFrom = null, ODataOperator dateOperator = ODataOperator.Equal, ParentTypeEnum recordsType = ParentTypeEnum.All)
    {
        PutRestClientOnChange();
        try
        {
            string? filter = null;
            var beforeFilter = "";
            if (startFrom != null)
            {
                // The implicit conversion uses the local offset for Local or Unspecified values
                // and zero for Utc values, so the Unix seconds depend on Kind.
                DateTimeOffset dtOffset = startFrom.Value;
                var seconds= dtOffset.ToUnixTimeSeconds();
                if (filter != null)
                {
                    filter += beforeFilter + string.Format("date {0} {1:D}", dateOperator.ToOpString(), seconds);
                }
                else
                {
                    // Yields "date <op> <seconds>", where the operator text comes from ToOpString.
                    filter = string.Format("date {0} {1:D}", dateOperator.ToOpString(), seconds);
                }
                beforeFilter = " and ";
            }

            // Piece is tested first, so a value carrying both flags other than All adds only the
            // Piece clause. The D format writes the integer value: 1024 for Piece and 256 for
            // ProgramItem.
            if (recordsType != ParentTypeEnum.All)
            {
                if (recordsType.HasFlag(ParentTypeEnum.Piece))
                {
                    // With no startFrom, filter is null and beforeFilter is empty; string
                    // concatenation treats null as empty, so the result is just "parent_type eq
                    // 1024".
                    filter += beforeFilter + string.Format("parent_type eq {0:D}", ParentTypeEnum.Piece);
                }
                else if (recordsType.HasFlag(ParentTypeEnum.ProgramItem))
                {
                    filter += beforeFilter + string.Format("parent_type eq {0:D}", ParentTypeEnum.ProgramItem);
                }
            }

            // A null filter requests the log without any condition.
            return _gatewayApi.GetProductionLog(filter);
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, "T864", string.Empty);
        }
    }

    public Models.ProgramCodeInfo? GetProgramCodeInfo()
    {
        PutRestClientOnChange();
        try
        {
            Jalvavel.Hmi.Gateway.Model.ProgramCodeInfo? resp;

            resp = _gatewayApi.GetProgramCodeInfo();

            // Missing code generator data yields zero for length, width and thickness.
            return resp == null ? null : new Models.ProgramCodeInfo
            {
                 Name = resp.Name,
                 Length = resp.CodeGenerators?.Length ?? 0,
                 Width = resp.CodeGenerators?.Width ?? 0,
                 Thickness = resp.CodeGenerators?.Thickness ?? 0,
                 Pct = resp.ProgressPercentage,
                 ProfileType = resp.ProfileType.ToProfileTypeName()
            };
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    public List<Jalvavel.Hmi.Gateway.Model.PLMNotification> GetAlarmHistory(DateTime? startFrom = null, NotificationType notificationType = NotificationType.All)
    {
        PutRestClientOnChange();

        try
        {
            var request = new PLMNotificationFilter
            {
                NotificationType = (int) notificationType,
            };
            
            if (startFrom != null)
            {
                // The pattern gives day/month/year, a literal T, an hour without a leading zero,
                // milliseconds and a UTC offset such as +02:00, all in invariant culture.
                request.FromDate = startFrom.Value.ToString(@"dd/MM/yyyy\TH:mm:ss.fffzzz", System.Globalization.CultureInfo.InvariantCulture);
            }

            return _gatewayApi.GetAlarmLog(request);
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    [Flags]
    [DefaultValue(NotificationType.All)]
    public enum NotificationType
    {
        Alarm = 1,
        Message = 2,
        /// <summary>
        /// All has the value 3, which is both bits.
        /// </summary>
        All = Alarm | Message,
    }

    public enum ODataOperator
    {
        Equal,
        GreaterThan,
        GreaterOrEqual,
        LowerThan,
        LowerOrEqual
    }

    public enum ImportExportObjectEnum
    {
        ProfileObject = 0,
        MaterialObject = 1,
        StockObject = 2,
        PieceObject = 3
    }

    [Flags]
    [DefaultValue(ParentTypeEnum.All)]
    public enum ParentTypeEnum
    {
        ProgramItem = 1 << 8,
        Piece = 1 << 10,

        /// <summary>
        /// All has the value 256 | 1024 = 1280; passing it to GetProductionFeedback adds no
        /// parent_type clause.
        /// </summary>
        All = ProgramItem | Piece,
        // Another version's name that RensarenConsumer filters by; nothing shows its value (chosen). It holds
        // neither flag above, so no parent_type filter is sent.
        BarWorkPieceOrientation = 1 << 12
    }

    public enum RTMBackLogType
    {
        Actual,
        Snapshot,
        // Another version's name that RensarenConsumer reads the backlogs by; nothing shows its value (chosen).
        DateTimeStart = 2
    }

    // Another version's profile types of a production record (ProductionInformations.ProfileType), which
    // RensarenConsumer compares and writes as the feedback row type; nothing shows the texts: each is its own name (chosen).
    public static class ProfileType
    {
        public const string Assembly = "Assembly";
        public const string Plate = "Plate";
        public const string Profile = "Profile";
        public const string Rail = "Rail";
    }

    /// <summary>
    /// The values are powers of two but the enum has no Flags attribute, so ToString in GetGraphics
    /// sends a single member's name such as "Program", while a combined value would be sent as
    /// digits.
    /// </summary>
    public enum GraphicsType
    {
        Program = 1,
        Piece = 2,
        ProgramCode = 4,
        Production = 8,
        PiecePreview = 16,
        PieceInLinearNesting = 32,
    }


    [Flags]
    public enum MacroType
    {
        /// <summary>
        /// The values are 2, 4 and 8; TestMacroMachinesImage iterates all three.
        /// </summary>
        MacroMill = 1 << 1,
        MacroRobot = 1 << 2,
        MacroNotch = 1 << 3
    }

    public Jalvavel.Hmi.Gateway.Model.GraphicsResponse GetGraphics(GraphicsType type, int id)
    {
        PutRestClientOnChange();

        try
        {
            var filter = new GraphicsFilter
            {
                Type = type.ToString(),
                Id = id,
                ConversionSystem = "metric",
            };

            return _gatewayApi.GetGraphics(filter);
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    public ProfileDetails GetProfileDetails(int id)
    {
        PutRestClientOnChange();

        try
        {
            var filter = new ProfileFilter()
            {
                Id = id,
                ConversionSystem = "metric",
            };

            return _gatewayApi.GetProfileDetails(filter);
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    public Jalvavel.Hmi.Gateway.Model.LinearNesting GetNesting(int nesId)
    {
        PutRestClientOnChange();

        try
        {
            return _gatewayApi.GetLinearNesting(nesId);
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    /// <summary>
    /// Get the raw MachineConfiguration from bliss-readonly machineConfiguration
    /// </summary>
    /// <returns> returns the raw MachineConfiguration object</returns>
    public MachineConfiguration GetMachineConfiguration()
    {
        PutRestClientOnChange();
        try
        {
            return _gatewayApi.GetMachineConfiguration();
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    /// <summary>
    /// Get the raw Plant and associated machine Configuration from plant bliss-readonly machineConfiguration endpoint
    /// </summary>
    /// <returns> returns the raw Plant and associated machine configuration</returns>
    public PlantHandlingConfiguration GetHandlingConfiguration()
    {
        PutRestClientOnChange();
        try
        {
            return _gatewayApi.GetHandlingConfiguration();
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    /// <summary>
    /// Get the raw machine macros configuration
    /// </summary>
    /// <returns> returns the raw machine macros configuration</returns>
    public MachineMacrosConfiguration GetMacroConfiguration()
    {
        PutRestClientOnChange();
        try
        {
            return _gatewayApi.GetMachineMacrosConfiguration();
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    /// <summary>
    /// Get the Dictionnary of images (base64 format) for the given MacroType
    /// </summary>
    /// <param name="macroType"> takes value from MacroType enum</param>
    /// <returns> macro images</returns>
    public Dictionary<string, string> GetMachineMacroImages(MacroType macroType)
    {
        PutRestClientOnChange();
        try
        {
            return _gatewayApi.GetMachineMacroImages((int)macroType);
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    public ProfilingData GetProfilingData()
    {
        PutRestClientOnChange();

        try
        {
            var response = _gatewayApi.GetProfilingData();

            // Any response type other than 200 is rethrown as ApiException so that the catch below
            // turns it into an HmiHelperException with that code.
            if (response.ResponseType == 200)
            {
                return response.Result;
            }
            else
            {
                throw new ApiException((int)response.ResponseType, response.ErrorDetails.ToString());
            }
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    public void PutToastMessage(string message, bool persist = true, int severity = 0)
    {
        // Plain text is wrapped in the "message_template" key, with the text passed as its
        // "message" argument.
        PutToastMessage("message_template", new Dictionary<string, string>() { { "message", message } }, persist, severity);
    }

    /// <summary>
    /// The gateway localizes baseMessageKey and fills it with substStrings; persist and severity
    /// are passed through unchanged.
    /// </summary>
    public void PutToastMessage(string baseMessageKey, Dictionary<string, string> substStrings, bool persist = true, int severity = 0)
    {
        PutRestClientOnChange();

        try
        {
            var args = new ExternalMessage
            {
                LocalizationKey = baseMessageKey,
                Persistent = persist,
                Arguments = substStrings,
                Severity = severity,
            };

            _gatewayApi.PutToastMessage(args);
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    public Dictionary<string, MachineParameter> PatchMachineParameters(IEnumerable<string> parameterCodes)
    {
        // Checked before the client is touched, so a null list fails without any network call.
        if (parameterCodes is null)
        {
            throw new ArgumentException("Machine parameter codes can't be null");
        }

        PutRestClientOnChange();

        try
        {
            return _gatewayApi.PatchMachineParameters(parameterCodes);
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    /// <summary>
    /// Request to caller to dispose the returned stream
    /// </summary>
    public Stream GetFeasibilityBinariesStream()
    {
        PutRestClientOnChange();

        try
        {
            // The returned stream belongs to the caller.
            return _gatewayApi.GetFeasibilityBinaries();
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, nameof(GatewayApi), string.Empty);
        }
    }

    public Dictionary<byte, HandlingElement[]> GetHandlingPieces()
    {
        PutRestClientOnChange();

        try
        {
            return _gatewayApi.GetHandlingPieces();
        }
        catch (ApiException e)
        {
            throw new HmiHelperException((HttpStatusCode)e.ErrorCode, "T862", string.Empty);
        }
    }

    /// <summary>
    /// Builds the client once from httpUrl. On every call it then overwrites the Authorization
    /// header with the current access token, if one exists; with no token, the header already set
    /// is left in place.
    /// </summary>
    private void PutRestClientOnChange()
    {
        if (_gatewayApi == null)
        {
            // After Dispose this creates a new client, but _loginResponse is null then, so no
            // token is attached until a new login.
            _gatewayApi = new GatewayApi(httpUrl);
        }

        if (!string.IsNullOrWhiteSpace(_loginResponse?.AccessToken))
        {
            _gatewayApi.Configuration.DefaultHeaders["Authorization"] = "Bearer " + _loginResponse.AccessToken;
        }
    }

    /// <summary>
    /// Logs in with the stored user, password and machine name and keeps the response for later
    /// headers. HmiHelperException passes through unchanged, and any other failure is wrapped in
    /// HmiHelperTechnicalException.
    /// </summary>
    internal void CreateAccessToken()
    {        
        try
        {
            PutRestClientOnChange();

            // Because this call runs before the response is stored, the new token is attached only
            // from the next PutRestClientOnChange onward.
            _loginResponse = _gatewayApi.Login(new LoginRequest(_userName, _password, _machineName));
        }
        catch (HmiHelperException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw new HmiHelperTechnicalException(ex);
        }
    }

    /// <summary>
    /// Refresh the AccessToken currently in use
    /// </summary>
    public void RefreshToken()
    {
        try
        {
            PutRestClientOnChange();

            // Sends no user name or password, only the refresh token from the current session with
            // the refresh grant type. The request itself still carries the previous access token
            // header.
            _loginResponse = _gatewayApi.Login(new LoginRequest(null, null, _machineName, _loginResponse?.GetUserSession()?.RefreshToken, LoginRequest.GrantTypeEnum.RefreshToken), default);
        }
        catch (HmiHelperException ex)
        {
            throw ex;
        }
        catch (Exception ex)
        {
            throw new HmiHelperTechnicalException(ex);
        }
    }

    /// <summary>
    /// Runs each test in the array in order and writes a separator after each one; each test
    /// catches its own exceptions, so one failure does not stop the rest.
    /// </summary>
    public void TestAll(Action<string> report)
    {
        report("========== HmiHelper ===========");

        var tests = new Action<Action<string>>[]
        {
            TestProductionData,
            TestTranslations,
            TestStatus,
            TestTools,
            TestFeedback,
            TestMachineConfiguration,
            TestMacroConfiguration,
            TestMacroMachinesImage,
        };

        foreach(var method in tests)
        {
            method(report);
            report("========== HmiHelper ===========");
        }
    }

    public void TestFeedback(Action<string> report)
    {
        report($"Test GetProductionFeedback");
        try
        {
            var prFeedbacks = GetProductionFeedback();
            // Reports only feedback lines whose program name contains "m_bar_003".
            foreach (var feedbackLine in prFeedbacks.Where(pf => pf.Informations.ProgramName.Contains("m_bar_003")))
            {
                report(feedbackLine.ToString());
            }
        }
        catch (Exception ex)
        {
            report(ex.Message);
        }
    }

    private void TestTools(Action<string> report)
    {
        report("Test GetTools");
        try
        {
            var getToolsProcess = new GetToolsProcess();
            try
            {
                // The tool process is given only this helper's network address; its results are
                // not reported here, only exceptions.
                var pars = new GetToolsProcessParams() { Ip = _netAddress };
                getToolsProcess.Run(pars);
            }
            finally
            {
                if (getToolsProcess != null) ((IDisposable)getToolsProcess).Dispose();
            }
        }
        catch (Exception ex)
        {
            report(ex.Message);
        }
    }

    private void TestStatus(Action<string> report)
    {
        report("Test GetMachineStatus");
        try
        {
            var status = GetMachineStatus();
            // The status is written through composite formatting, right-aligned in a field 150
            // characters wide.
            report(String.Format("Title: {0,150}", status));

            foreach(var mC in status.CulturesAvailable)
            {
                report(mC.CultureId + " : " + mC.CultureName);
            }
        }
        catch (Exception ex)
        {
            report(ex.Message);
        }
    }

    private void TestTranslations(Action<string> report)
    {
    }

    private void TestProductionData(Action<string> report)
    {
    }

    private void TestMachineConfiguration(Action<string> report)
    {
        report("Test GetMachineConfiguration");
        try
        {
            var machineConfiguration = GetMachineConfiguration();

            report(JsonConvert.SerializeObject(machineConfiguration, Formatting.Indented));
        }
        catch (Exception ex)
        {
            report(ex.Message);
        }
    }

    private void TestMacroConfiguration(Action<string> report)
    {
        report("Test GetMacroMachineConfiguration");

        try
        {
            var machineMacrosConfiguration = GetMacroConfiguration();

            report(JsonConvert.SerializeObject(machineMacrosConfiguration, Formatting.Indented));
        }
        catch (Exception ex)
        {
            report(ex.Message);
        }
    }

    private void TestMacroMachinesImage(Action<string> report)
    {
        report($"Test GetMachineMacroImages");

        try
        {
            // One gateway request per MacroType value; a failure stops the remaining values,
            // because the try surrounds the whole loop.
            foreach (MacroType macro in Enum.GetValues(typeof(MacroType)))
            {
                var machineMacrosConfiguration = GetMachineMacroImages(macro);

                report(JsonConvert.SerializeObject(machineMacrosConfiguration, Formatting.Indented));
            }
        }
        catch (Exception ex)
        {
            report(ex.Message);
        }
    }

    #region IDisposable Support
    /// <summary>
    /// The _disposed guard makes later calls no-ops. Clearing the client and login means a later
    /// gateway call builds a fresh client without a token.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _gatewayApi = null;
            }

            _loginResponse = null;
            _disposed = true;
        }
    }
  
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
