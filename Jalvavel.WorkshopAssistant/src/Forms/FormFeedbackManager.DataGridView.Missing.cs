using System;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Members of the feedback screen's manager that its bar grid (GridInit) uses and that no piece declares.
    /// </summary>
    internal sealed partial class FormFeedbackManager
    {
        // The names and header keys of the bar grid's columns: no piece gives their texts, so each is its own name
        // (a header key with no translation shows as it stands).
        private const string BarLcComment = "BarLcComment";
        private const string CCId = "CCId";
        private const string CCurrentMachine = "CCurrentMachine";
        private const string CPersons = "CPersons";
        private const string CPhase = "CPhase";
        private const string ChosenMachine = "ChosenMachine";
        private const string CpBatchSize = "CpBatchSize";
        private const string CpBcode = "CpBcode";
        private const string CpCondSave = "CpCondSave";
        private const string CpCurrentMachine = "CpCurrentMachine";
        private const string CpCustomer = "CpCustomer";
        private const string CpDepot = "CpDepot";
        private const string CpDescription = "CpDescription";
        private const string CpExternalReference = "CpExternalReference";
        private const string CpFbSf = "CpFbSf";
        private const string CpIst_1 = "CpIst_1";
        private const string CpLastRck = "CpLastRck";
        private const string CpLocation = "CpLocation";
        private const string CpOrderNo = "CpOrderNo";
        private const string CpPlandauer = "CpPlandauer";
        private const string CpPre_BW = "CpPre_BW";
        private const string CpPri = "CpPri";
        private const string CpProdUnits = "CpProdUnits";
        private const string CpQuantity = "CpQuantity";
        private const string CpRestMachine = "CpRestMachine";
        private const string CpRewRstDur = "CpRewRstDur";
        private const string CpSTname = "CpSTname";
        private const string CpStatus = "CpStatus";
        private const string CpStorageRef = "CpStorageRef";
        private const string CpTargetLocation = "CpTargetLocation";
        private const string CpTargetStorage = "CpTargetStorage";
        private const string CpTargetStorageText = "CpTargetStorageText";
        private const string CpTotalNumber = "CpTotalNumber";
        private const string CpVerOy = "CpVerOy";
        private const string DataGrid_Bar_LongComment = "DataGrid_Bar_LongComment";
        private const string DataGrid_LocationBox = "DataGrid_LocationBox";
        private const string DataGrid_StorageBox = "DataGrid_StorageBox";
        private const string DataGrid_StorageExternalReference = "DataGrid_StorageExternalReference";
        private const string DataGrid_TargetStorageBox = "DataGrid_TargetStorageBox";
        private const string DataGrid_TotalNumberlBox_Column = "DataGrid_TotalNumberlBox_Column";
        private const string HIDE_COLUMN_MODEN = "HIDE_COLUMN_MODEN";
        private const string IdCpStorageLangRef = "IdCpStorageLangRef";
        private const string LastCondMesCol = "LastCondMesCol";
        private const string ProductionPhaseColumnName = "ProductionPhaseColumnName";
        private const string RewRestCol = "RewRestCol";
        private const string StatusBoxColumn = "StatusBoxColumn";
        private const string cpBatchSize = "cpBatchSize";
        private const string cpCId = "cpCId";
        private const string cpCanFinishDtTm = "cpCanFinishDtTm";
        private const string cpCanFinshDtTm = "cpCanFinshDtTm";
        private const string cpCanReacStartDtTm = "cpCanReacStartDtTm";
        private const string cpCanSetUp = "cpCanSetUp";
        private const string cpCanStartDtTm = "cpCanStartDtTm";
        private const string cpChkCloseCombo = "cpChkCloseCombo";
        private const string cpChkReOpen = "cpChkReOpen";
        private const string cpCondControl = "cpCondControl";
        private const string cpCustomer = "cpCustomer";
        private const string cpCycleTime = "cpCycleTime";
        private const string cpDescription = "cpDescription";
        private const string cpFbComment = "cpFbComment";
        private const string cpFbReason = "cpFbReason";
        private const string cpIst = "cpIst";
        private const string cpLaunchCheckBox = "cpLaunchCheckBox";
        private const string cpOrderNo = "cpOrderNo";
        private const string cpPre_BW = "cpPre_BW";
        private const string cpProcess1 = "cpProcess1";
        private const string cpQuantity = "cpQuantity";
        private const string cpReqDtTm = "cpReqDtTm";
        private const string cpRmps = "cpRmps";
        private const string cpRmpsStatistik = "cpRmpsStatistik";
        private const string cpRmpsTotal = "cpRmpsTotal";
        private const string cpSTname = "cpSTname";
        private const string cpStat = "cpStat";
        private const string cpTuno = "cpTuno";

        // The date format of the pre-booking column, the one the parts grid gives its closure date column.
        private const string PRE_BW_DATE_TIME_FORMAT = "dd/MM/yyyy HH:mm";

        // The storage and location fields that the bar grid's search columns key and show (Storage_Row, Location_Row),
        // and the storage table its storage-name search reads.
        private const string S_STORAGE_TABLE_NAME = "Storage";
        private const string S_STORAGE_TABLE_ID_STORAGE = "STR_ID";
        private const string S_STORAGE_TABLE_STORAGE = "STR_NAM";
        private const string S_STORAGE_TABLE_LN_REF = "STR_NAM";
        private const string E_LOCATION_TABLE_ID_LOCATION = "LOC_ID";
        private const string E_LOCATION_TABLE_LN_REF = "LOC_NAM";
        private const string E_LOCATION_USER_NAME = "LOC_NAM";

        /// <summary>
        /// The index that the bar grid's first-process column takes: the column is added next, at the end of the
        /// columns built so far; GridInit adds it when the index is above 0.
        /// </summary>
        private int? FirstPassColumnIndex()
        {
            return Form.dgvBars.Columns.Count;
        }
    }
}
