namespace ValvoNia.UI.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValvoNia.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture потока текущего
        ///   потока для всех обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string NewDatabase {
            get {
                return ResourceManager.GetString("NewDatabase", resourceCulture);
            }
        }
        
        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }

        internal static string BackgroundWorkerProblem {
            get {
                return ResourceManager.GetString("BackgroundWorkerProblem", resourceCulture);
            }
        }

        internal static string BrowserSqlServer {
            get {
                return ResourceManager.GetString("BrowserSqlServer", resourceCulture);
            }
        }

        internal static string BrowserSqlServer_Change_Autostart_Disabled {
            get {
                return ResourceManager.GetString("BrowserSqlServer_Change_Autostart_Disabled", resourceCulture);
            }
        }

        internal static string BrowserSqlServer_Change_OK {
            get {
                return ResourceManager.GetString("BrowserSqlServer_Change_OK", resourceCulture);
            }
        }

        internal static string BrowserSqlServer_Change_Start {
            get {
                return ResourceManager.GetString("BrowserSqlServer_Change_Start", resourceCulture);
            }
        }

        internal static string DBChooserControl_BackgroundWorkerDoWork {
            get {
                return ResourceManager.GetString("DBChooserControl_BackgroundWorkerDoWork", resourceCulture);
            }
        }

        internal static string DBChooserControl_BackgroundWorkerDoWork_6__No_Thread {
            get {
                return ResourceManager.GetString("DBChooserControl_BackgroundWorkerDoWork_6__No_Thread", resourceCulture);
            }
        }

        internal static string DBChooserControl_BackgroundWorkerDoWork_7__Elapsed_Time__0_ {
            get {
                return ResourceManager.GetString("DBChooserControl_BackgroundWorkerDoWork_7__Elapsed_Time__0_", resourceCulture);
            }
        }

        internal static string DBChooserControl_BackgroundWorkerDoWork_BackgroundWorkerProblem {
            get {
                return ResourceManager.GetString("DBChooserControl_BackgroundWorkerDoWork_BackgroundWorkerProblem", resourceCulture);
            }
        }

        internal static string DBChooserControl_BackgroundWorkerDoWork________t {
            get {
                return ResourceManager.GetString("DBChooserControl_BackgroundWorkerDoWork________t", resourceCulture);
            }
        }

        internal static string DBChooserControl_BackgroundWorkerRunWorkerCompleted {
            get {
                return ResourceManager.GetString("DBChooserControl_BackgroundWorkerRunWorkerCompleted", resourceCulture);
            }
        }

        internal static string DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Base_End {
            get {
                return ResourceManager.GetString("DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Base_End", resourceCulture);
            }
        }

        internal static string DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Found {
            get {
                return ResourceManager.GetString("DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Found", resourceCulture);
            }
        }

        internal static string DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Skip {
            get {
                return ResourceManager.GetString("DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Skip", resourceCulture);
            }
        }

        internal static string DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Start {
            get {
                return ResourceManager.GetString("DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Start", resourceCulture);
            }
        }

        internal static string DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Step_1 {
            get {
                return ResourceManager.GetString("DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Step_1", resourceCulture);
            }
        }

        internal static string DBChooserControl_BackgroundWorkerRunWorkerCompleted______________________ {
            get {
                return ResourceManager.GetString("DBChooserControl_BackgroundWorkerRunWorkerCompleted______________________", resourceCulture);
            }
        }

        internal static string DBChooserControl_GetDatabasesList {
            get {
                return ResourceManager.GetString("DBChooserControl_GetDatabasesList", resourceCulture);
            }
        }

        internal static string DBChooserControl_GetDatabasesList_No_Database_found_on__0__ {
            get {
                return ResourceManager.GetString("DBChooserControl_GetDatabasesList_No_Database_found_on__0__", resourceCulture);
            }
        }

        internal static string DBChooserControl_GetDatabasesList_Problem_with_Instance__0___Database__1___User__2___Pass__3_ {
            get {
                return ResourceManager.GetString("DBChooserControl_GetDatabasesList_Problem_with_Instance__0___Database__1___User__2___Pass__3_", resourceCulture);
            }
        }

        internal static string DBChooserControl_GetDatabasesList__0__Database_s__Query_s_ok_on__1__ {
            get {
                return ResourceManager.GetString("DBChooserControl_GetDatabasesList__0__Database_s__Query_s_ok_on__1__", resourceCulture);
            }
        }

        internal static string DBChooserControl_GetDatabasesList__________with___0 {
            get {
                return ResourceManager.GetString("DBChooserControl_GetDatabasesList__________with___0", resourceCulture);
            }
        }

        internal static string DBChooserControl_GetInstancesList {
            get {
                return ResourceManager.GetString("DBChooserControl_GetInstancesList", resourceCulture);
            }
        }

        internal static string DBChooserControl_GetInstancesList_Found {
            get {
                return ResourceManager.GetString("DBChooserControl_GetInstancesList_Found", resourceCulture);
            }
        }

        internal static string DBChooserControl_GetInstancesList_Problem {
            get {
                return ResourceManager.GetString("DBChooserControl_GetInstancesList_Problem", resourceCulture);
            }
        }

        internal static string DBChooserControl_GetInstancesList_Start {
            get {
                return ResourceManager.GetString("DBChooserControl_GetInstancesList_Start", resourceCulture);
            }
        }

        internal static string DBChooserControl_GetInstancesList__0__Instance_s__found_with_SmoApplication_EnumAvailable {
            get {
                return ResourceManager.GetString("DBChooserControl_GetInstancesList__0__Instance_s__found_with_SmoApplication_EnumAvailable", resourceCulture);
            }
        }

        internal static string DBChooserControl_GetInstancesList______________________ {
            get {
                return ResourceManager.GetString("DBChooserControl_GetInstancesList______________________", resourceCulture);
            }
        }

        internal static string DBChooserControl_OnDataBaseSelectionChanged {
            get {
                return ResourceManager.GetString("DBChooserControl_OnDataBaseSelectionChanged", resourceCulture);
            }
        }

        internal static string DBChooserControl_OnDataBaseSelectionChanged__Search_action {
            get {
                return ResourceManager.GetString("DBChooserControl_OnDataBaseSelectionChanged__Search_action", resourceCulture);
            }
        }

        internal static string DBChooserControl_OnServerSelectionChanged {
            get {
                return ResourceManager.GetString("DBChooserControl_OnServerSelectionChanged", resourceCulture);
            }
        }

        internal static string DBChooserControl_OnServerSelectionChanged__Change_serveur__0__ {
            get {
                return ResourceManager.GetString("DBChooserControl_OnServerSelectionChanged__Change_serveur__0__", resourceCulture);
            }
        }

        internal static string DBChooserControl_OnServerSelectionChanged__Search_Server_action {
            get {
                return ResourceManager.GetString("DBChooserControl_OnServerSelectionChanged__Search_Server_action", resourceCulture);
            }
        }

        internal static string DBChooserControl_RefreshAllList {
            get {
                return ResourceManager.GetString("DBChooserControl_RefreshAllList", resourceCulture);
            }
        }

        internal static string DBChooserControl_RefreshAllList_Busy {
            get {
                return ResourceManager.GetString("DBChooserControl_RefreshAllList_Busy", resourceCulture);
            }
        }

        internal static string DBChooserControl_RefreshAllList_Call {
            get {
                return ResourceManager.GetString("DBChooserControl_RefreshAllList_Call", resourceCulture);
            }
        }

        internal static string DBChooserControl_RefreshAllList_Cancel {
            get {
                return ResourceManager.GetString("DBChooserControl_RefreshAllList_Cancel", resourceCulture);
            }
        }

        internal static string DBChooserControl_RefreshAllList_Idle {
            get {
                return ResourceManager.GetString("DBChooserControl_RefreshAllList_Idle", resourceCulture);
            }
        }

        internal static string DBChooserControl_RefreshAllList_Locked {
            get {
                return ResourceManager.GetString("DBChooserControl_RefreshAllList_Locked", resourceCulture);
            }
        }

        internal static string DBChooserControl_RefreshAllList______________________ {
            get {
                return ResourceManager.GetString("DBChooserControl_RefreshAllList______________________", resourceCulture);
            }
        }

        internal static string DBChooserControl_RefreshDatabaseList {
            get {
                return ResourceManager.GetString("DBChooserControl_RefreshDatabaseList", resourceCulture);
            }
        }

        internal static string DBChooserControl_RefreshDatabaseList_Busy {
            get {
                return ResourceManager.GetString("DBChooserControl_RefreshDatabaseList_Busy", resourceCulture);
            }
        }

        internal static string DBChooserControl_RefreshDatabaseList_Call {
            get {
                return ResourceManager.GetString("DBChooserControl_RefreshDatabaseList_Call", resourceCulture);
            }
        }

        internal static string DBChooserControl_RefreshDatabaseList______________________ {
            get {
                return ResourceManager.GetString("DBChooserControl_RefreshDatabaseList______________________", resourceCulture);
            }
        }

        internal static string FoundInRegistry {
            get {
                return ResourceManager.GetString("FoundInRegistry", resourceCulture);
            }
        }

        internal static string TEXT_BackgroundStart {
            get {
                return ResourceManager.GetString("TEXT_BackgroundStart", resourceCulture);
            }
        }

        internal static string TEXT_BaseFeedback {
            get {
                return ResourceManager.GetString("TEXT_BaseFeedback", resourceCulture);
            }
        }

        internal static string TEXT_BaseHasBeenQueried {
            get {
                return ResourceManager.GetString("TEXT_BaseHasBeenQueried", resourceCulture);
            }
        }

        internal static string TEXT_BaseIsBusy {
            get {
                return ResourceManager.GetString("TEXT_BaseIsBusy", resourceCulture);
            }
        }

        internal static string TEXT_BaseStartRecord {
            get {
                return ResourceManager.GetString("TEXT_BaseStartRecord", resourceCulture);
            }
        }

        internal static string TEXT_CalledSqlServerWorker {
            get {
                return ResourceManager.GetString("TEXT_CalledSqlServerWorker", resourceCulture);
            }
        }

        internal static string TEXT_DatabaseEntered {
            get {
                return ResourceManager.GetString("TEXT_DatabaseEntered", resourceCulture);
            }
        }

        internal static string TEXT_EnterEnumServer {
            get {
                return ResourceManager.GetString("TEXT_EnterEnumServer", resourceCulture);
            }
        }

        internal static string TEXT_ErrorInQueryingSqlService {
            get {
                return ResourceManager.GetString("TEXT_ErrorInQueryingSqlService", resourceCulture);
            }
        }

        internal static string TEXT_FoundDlg {
            get {
                return ResourceManager.GetString("TEXT_FoundDlg", resourceCulture);
            }
        }

        internal static string TEXT_NoSqlInstanceFound {
            get {
                return ResourceManager.GetString("TEXT_NoSqlInstanceFound", resourceCulture);
            }
        }

        internal static string TEXT_QueryServer {
            get {
                return ResourceManager.GetString("TEXT_QueryServer", resourceCulture);
            }
        }

        internal static string TEXT_QueryServerList {
            get {
                return ResourceManager.GetString("TEXT_QueryServerList", resourceCulture);
            }
        }

        internal static string TEXT_ReaddingServer {
            get {
                return ResourceManager.GetString("TEXT_ReaddingServer", resourceCulture);
            }
        }

        internal static string TEXT_RecordTakeOver {
            get {
                return ResourceManager.GetString("TEXT_RecordTakeOver", resourceCulture);
            }
        }

        internal static string TEXT_RestoreDatabase {
            get {
                return ResourceManager.GetString("TEXT_RestoreDatabase", resourceCulture);
            }
        }

        internal static string TEXT_ServerAddServerTimer {
            get {
                return ResourceManager.GetString("TEXT_ServerAddServerTimer", resourceCulture);
            }
        }

        internal static string TEXT_ServerAddingServerbyme {
            get {
                return ResourceManager.GetString("TEXT_ServerAddingServerbyme", resourceCulture);
            }
        }

        internal static string TEXT_ServerEndRecord {
            get {
                return ResourceManager.GetString("TEXT_ServerEndRecord", resourceCulture);
            }
        }

        internal static string TEXT_ServerEntered {
            get {
                return ResourceManager.GetString("TEXT_ServerEntered", resourceCulture);
            }
        }

        internal static string TEXT_ServerFeedback {
            get {
                return ResourceManager.GetString("TEXT_ServerFeedback", resourceCulture);
            }
        }

        internal static string TEXT_ServerHasBeenQueried {
            get {
                return ResourceManager.GetString("TEXT_ServerHasBeenQueried", resourceCulture);
            }
        }

        internal static string TEXT_ServerInfo {
            get {
                return ResourceManager.GetString("TEXT_ServerInfo", resourceCulture);
            }
        }

        internal static string TEXT_ServerIsNew {
            get {
                return ResourceManager.GetString("TEXT_ServerIsNew", resourceCulture);
            }
        }

        internal static string TEXT_ServerPriseRecordDb {
            get {
                return ResourceManager.GetString("TEXT_ServerPriseRecordDb", resourceCulture);
            }
        }

        internal static string TEXT_ServerRequestHoldUp {
            get {
                return ResourceManager.GetString("TEXT_ServerRequestHoldUp", resourceCulture);
            }
        }

        internal static string TEXT_SqlInstanceAlreadyExists {
            get {
                return ResourceManager.GetString("TEXT_SqlInstanceAlreadyExists", resourceCulture);
            }
        }

        internal static string TEXT_SqlServerChanged {
            get {
                return ResourceManager.GetString("TEXT_SqlServerChanged", resourceCulture);
            }
        }

        internal static string TEXT_SqlServerIsRunning {
            get {
                return ResourceManager.GetString("TEXT_SqlServerIsRunning", resourceCulture);
            }
        }

        internal static string TEXT_StartAndPrepareSQLServer {
            get {
                return ResourceManager.GetString("TEXT_StartAndPrepareSQLServer", resourceCulture);
            }
        }

        internal static string TEXT_StartingSQLServer {
            get {
                return ResourceManager.GetString("TEXT_StartingSQLServer", resourceCulture);
            }
        }

        internal static string TEXT_backgroundError {
            get {
                return ResourceManager.GetString("TEXT_backgroundError", resourceCulture);
            }
        }

        internal static string TEXT_databaseRecordWithCounts {
            get {
                return ResourceManager.GetString("TEXT_databaseRecordWithCounts", resourceCulture);
            }
        }

        internal static string TEXT_database_called {
            get {
                return ResourceManager.GetString("TEXT_database_called", resourceCulture);
            }
        }

        internal static string TEXT_dbQueryErrorInfo {
            get {
                return ResourceManager.GetString("TEXT_dbQueryErrorInfo", resourceCulture);
            }
        }

        internal static string TEXT_notFoundDbOnServer {
            get {
                return ResourceManager.GetString("TEXT_notFoundDbOnServer", resourceCulture);
            }
        }

        internal static string TEXT_startingDbQuery {
            get {
                return ResourceManager.GetString("TEXT_startingDbQuery", resourceCulture);
            }
        }
    }
}
