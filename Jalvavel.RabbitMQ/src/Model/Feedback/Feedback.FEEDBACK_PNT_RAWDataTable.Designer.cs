namespace Jalvavel.RabbitMQ.Model.Feedback {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Feedback : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FEEDBACK_PNT_RAWDataTable : global::System.Data.TypedTableBase<FEEDBACK_PNT_RAWRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FEEDBACK_PNT_RAWRow AddFEEDBACK_PNT_RAWRow(
                        int WS_ID, 
                        int COM_ID, 
                        int DWG_ID, 
                        int ASS_ID, 
                        int PCE_ID, 
                        int FPR_PRC_CNT, 
                        int FPR_WS_MM, 
                        int FPR_COM_MM, 
                        int FPR_DWG_MM, 
                        int FPR_ASS_MM, 
                        int FPR_PCE_MM, 
                        int CPY_ID, 
                        int FPR_DAT, 
                        int FPR_TIM, 
                        string FPR_CNC, 
                        string FPR_COM, 
                        string FPR_DWG, 
                        string FPR_ASS, 
                        string FPR_PCE, 
                        double FPR_V1X, 
                        double FPR_V1Y,
                        double FPR_V2X,
                        double FPR_V2Y,
                        double FPR_V3X,
                        double FPR_V3Y,
                        double FPR_V4X,
                        double FPR_V4Y,
                        double FPR_CP1XT, 
                        double FPR_CP1YT, 
                        double FPR_CP1ZT, 
                        double FPR_CP1YR, 
                        double FPR_CP2XT, 
                        double FPR_CP2YT, 
                        double FPR_CP2ZT, 
                        double FPR_CP2YR, 
                        double FPR_CP3XT, 
                        double FPR_CP3YT, 
                        double FPR_CP3ZT, 
                        double FPR_CP3YR, 
                        double FPR_CP4XT, 
                        double FPR_CP4YT, 
                        double FPR_CP4ZT, 
                        double FPR_CP4YR, 
                        double FPR_CP5XT, 
                        double FPR_CP5YT, 
                        double FPR_CP5ZT, 
                        double FPR_CP5YR, 
                        double FPR_CP6XT, 
                        double FPR_CP6YT, 
                        double FPR_CP6ZT, 
                        double FPR_CP6YR, 
                        double FPR_CP7XT, 
                        double FPR_CP7YT, 
                        double FPR_CP7ZT, 
                        double FPR_CP7YR, 
                        double FPR_CP8XT, 
                        double FPR_CP8YT, 
                        double FPR_CP8ZT, 
                        double FPR_CP8YR, 
                        double FPR_CP9XT, 
                        double FPR_CP9YT, 
                        double FPR_CP9ZT, 
                        double FPR_CP9YR, 
                        double FPR_SP1XT, 
                        double FPR_SP1YT, 
                        double FPR_SP1ZT, 
                        double FPR_SP1ZA, 
                        double FPR_SP2XT, 
                        double FPR_SP2YT, 
                        double FPR_SP2ZT, 
                        double FPR_SP2ZA, 
                        double FPR_SP3XT, 
                        double FPR_SP3YT, 
                        double FPR_SP3ZT, 
                        double FPR_SP3ZA, 
                        double FPR_SP4XT, 
                        double FPR_SP4YT, 
                        double FPR_SP4ZT, 
                        double FPR_SP4ZA, 
                        double FPR_SP5XT, 
                        double FPR_SP5YT, 
                        double FPR_SP5ZT, 
                        double FPR_SP5ZA, 
                        double FPR_SP6XT, 
                        double FPR_SP6YT, 
                        double FPR_SP6ZT, 
                        double FPR_SP6ZA, 
                        double FPR_SP7XT, 
                        double FPR_SP7YT, 
                        double FPR_SP7ZT, 
                        double FPR_SP7ZA, 
                        double FPR_SP8XT, 
                        double FPR_SP8YT, 
                        double FPR_SP8ZT, 
                        double FPR_SP8ZA, 
                        double FPR_SP9XT, 
                        double FPR_SP9YT, 
                        double FPR_SP9ZT, 
                        double FPR_SP9ZA, 
                        double FPR_OX, 
                        double FPR_OY, 
                        double FPR_OZ, 
                        double FPR_OA, 
                        double FPR_LB, 
                        double FPR_RI, 
                        double FPR_RF, 
                        double FPR_SP1ZB, 
                        double FPR_SP2ZB, 
                        double FPR_SP3ZB, 
                        double FPR_SP4ZB, 
                        double FPR_SP5ZB, 
                        double FPR_SP6ZB, 
                        double FPR_SP7ZB, 
                        double FPR_SP8ZB, 
                        double FPR_SP9ZB, 
                        System.DateTime DATC, 
                        System.DateTime DATM, 
                        int USR_IDM,
                        double FPR_OX2,
                        double FPR_OY2,
                        double FPR_OZ2,
                        double FPR_OA2) {
                FEEDBACK_PNT_RAWRow rowFEEDBACK_PNT_RAWRow = ((FEEDBACK_PNT_RAWRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        WS_ID,
                        COM_ID,
                        DWG_ID,
                        ASS_ID,
                        PCE_ID,
                        FPR_PRC_CNT,
                        FPR_WS_MM,
                        FPR_COM_MM,
                        FPR_DWG_MM,
                        FPR_ASS_MM,
                        FPR_PCE_MM,
                        CPY_ID,
                        FPR_DAT,
                        FPR_TIM,
                        FPR_CNC,
                        FPR_COM,
                        FPR_DWG,
                        FPR_ASS,
                        FPR_PCE,
                        FPR_V1X,
                        FPR_V1Y,
                        FPR_V2X,
                        FPR_V2Y,
                        FPR_V3X,
                        FPR_V3Y,
                        FPR_V4X,
                        FPR_V4Y,
                        FPR_CP1XT,
                        FPR_CP1YT,
                        FPR_CP1ZT,
                        FPR_CP1YR,
                        FPR_CP2XT,
                        FPR_CP2YT,
                        FPR_CP2ZT,
                        FPR_CP2YR,
                        FPR_CP3XT,
                        FPR_CP3YT,
                        FPR_CP3ZT,
                        FPR_CP3YR,
                        FPR_CP4XT,
                        FPR_CP4YT,
                        FPR_CP4ZT,
                        FPR_CP4YR,
                        FPR_CP5XT,
                        FPR_CP5YT,
                        FPR_CP5ZT,
                        FPR_CP5YR,
                        FPR_CP6XT,
                        FPR_CP6YT,
                        FPR_CP6ZT,
                        FPR_CP6YR,
                        FPR_CP7XT,
                        FPR_CP7YT,
                        FPR_CP7ZT,
                        FPR_CP7YR,
                        FPR_CP8XT,
                        FPR_CP8YT,
                        FPR_CP8ZT,
                        FPR_CP8YR,
                        FPR_CP9XT,
                        FPR_CP9YT,
                        FPR_CP9ZT,
                        FPR_CP9YR,
                        FPR_SP1XT,
                        FPR_SP1YT,
                        FPR_SP1ZT,
                        FPR_SP1ZA,
                        FPR_SP2XT,
                        FPR_SP2YT,
                        FPR_SP2ZT,
                        FPR_SP2ZA,
                        FPR_SP3XT,
                        FPR_SP3YT,
                        FPR_SP3ZT,
                        FPR_SP3ZA,
                        FPR_SP4XT,
                        FPR_SP4YT,
                        FPR_SP4ZT,
                        FPR_SP4ZA,
                        FPR_SP5XT,
                        FPR_SP5YT,
                        FPR_SP5ZT,
                        FPR_SP5ZA,
                        FPR_SP6XT,
                        FPR_SP6YT,
                        FPR_SP6ZT,
                        FPR_SP6ZA,
                        FPR_SP7XT,
                        FPR_SP7YT,
                        FPR_SP7ZT,
                        FPR_SP7ZA,
                        FPR_SP8XT,
                        FPR_SP8YT,
                        FPR_SP8ZT,
                        FPR_SP8ZA,
                        FPR_SP9XT,
                        FPR_SP9YT,
                        FPR_SP9ZT,
                        FPR_SP9ZA,
                        FPR_OX,
                        FPR_OY,
                        FPR_OZ,
                        FPR_OA,
                        FPR_LB,
                        FPR_RI,
                        FPR_RF,
                        FPR_SP1ZB,
                        FPR_SP2ZB,
                        FPR_SP3ZB,
                        FPR_SP4ZB,
                        FPR_SP5ZB,
                        FPR_SP6ZB,
                        FPR_SP7ZB,
                        FPR_SP8ZB,
                        FPR_SP9ZB,
                        DATC,
                        DATM,
                        USR_IDM,
                        FPR_OX2,
                        FPR_OY2,
                        FPR_OZ2,
                        FPR_OA2};
                rowFEEDBACK_PNT_RAWRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowFEEDBACK_PNT_RAWRow);
                return rowFEEDBACK_PNT_RAWRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public FEEDBACK_PNT_RAWRow FindByFPR_ID(int FPR_ID) {
                return ((FEEDBACK_PNT_RAWRow)(this.Rows.Find(new object[] {
                            FPR_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                FEEDBACK_PNT_RAWDataTable cln = ((FEEDBACK_PNT_RAWDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FEEDBACK_PNT_RAWDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnFPR_ID = base.Columns["FPR_ID"];
                this.columnWS_ID = base.Columns["WS_ID"];
                this.columnCOM_ID = base.Columns["COM_ID"];
                this.columnDWG_ID = base.Columns["DWG_ID"];
                this.columnASS_ID = base.Columns["ASS_ID"];
                this.columnPCE_ID = base.Columns["PCE_ID"];
                this.columnFPR_PRC_CNT = base.Columns["FPR_PRC_CNT"];
                this.columnFPR_WS_MM = base.Columns["FPR_WS_MM"];
                this.columnFPR_COM_MM = base.Columns["FPR_COM_MM"];
                this.columnFPR_DWG_MM = base.Columns["FPR_DWG_MM"];
                this.columnFPR_ASS_MM = base.Columns["FPR_ASS_MM"];
                this.columnFPR_PCE_MM = base.Columns["FPR_PCE_MM"];
                this.columnCPY_ID = base.Columns["CPY_ID"];
                this.columnFPR_DAT = base.Columns["FPR_DAT"];
                this.columnFPR_TIM = base.Columns["FPR_TIM"];
                this.columnFPR_CNC = base.Columns["FPR_CNC"];
                this.columnFPR_COM = base.Columns["FPR_COM"];
                this.columnFPR_DWG = base.Columns["FPR_DWG"];
                this.columnFPR_ASS = base.Columns["FPR_ASS"];
                this.columnFPR_PCE = base.Columns["FPR_PCE"];
                this.columnFPR_V1X = base.Columns["FPR_V1X"];
                this.columnFPR_V1Y = base.Columns["FPR_V1Y"];
                this.columnFPR_V2X = base.Columns["FPR_V2X"];
                this.columnFPR_V2Y = base.Columns["FPR_V2Y"];
                this.columnFPR_V3X = base.Columns["FPR_V3X"];
                this.columnFPR_V3Y = base.Columns["FPR_V3Y"];
                this.columnFPR_V4X = base.Columns["FPR_V4X"];
                this.columnFPR_V4Y = base.Columns["FPR_V4Y"];
                this.columnFPR_CP1XT = base.Columns["FPR_CP1XT"];
                this.columnFPR_CP1YT = base.Columns["FPR_CP1YT"];
                this.columnFPR_CP1ZT = base.Columns["FPR_CP1ZT"];
                this.columnFPR_CP1YR = base.Columns["FPR_CP1YR"];
                this.columnFPR_CP2XT = base.Columns["FPR_CP2XT"];
                this.columnFPR_CP2YT = base.Columns["FPR_CP2YT"];
                this.columnFPR_CP2ZT = base.Columns["FPR_CP2ZT"];
                this.columnFPR_CP2YR = base.Columns["FPR_CP2YR"];
                this.columnFPR_CP3XT = base.Columns["FPR_CP3XT"];
                this.columnFPR_CP3YT = base.Columns["FPR_CP3YT"];
                this.columnFPR_CP3ZT = base.Columns["FPR_CP3ZT"];
                this.columnFPR_CP3YR = base.Columns["FPR_CP3YR"];
                this.columnFPR_CP4XT = base.Columns["FPR_CP4XT"];
                this.columnFPR_CP4YT = base.Columns["FPR_CP4YT"];
                this.columnFPR_CP4ZT = base.Columns["FPR_CP4ZT"];
                this.columnFPR_CP4YR = base.Columns["FPR_CP4YR"];
                this.columnFPR_CP5XT = base.Columns["FPR_CP5XT"];
                this.columnFPR_CP5YT = base.Columns["FPR_CP5YT"];
                this.columnFPR_CP5ZT = base.Columns["FPR_CP5ZT"];
                this.columnFPR_CP5YR = base.Columns["FPR_CP5YR"];
                this.columnFPR_CP6XT = base.Columns["FPR_CP6XT"];
                this.columnFPR_CP6YT = base.Columns["FPR_CP6YT"];
                this.columnFPR_CP6ZT = base.Columns["FPR_CP6ZT"];
                this.columnFPR_CP6YR = base.Columns["FPR_CP6YR"];
                this.columnFPR_CP7XT = base.Columns["FPR_CP7XT"];
                this.columnFPR_CP7YT = base.Columns["FPR_CP7YT"];
                this.columnFPR_CP7ZT = base.Columns["FPR_CP7ZT"];
                this.columnFPR_CP7YR = base.Columns["FPR_CP7YR"];
                this.columnFPR_CP8XT = base.Columns["FPR_CP8XT"];
                this.columnFPR_CP8YT = base.Columns["FPR_CP8YT"];
                this.columnFPR_CP8ZT = base.Columns["FPR_CP8ZT"];
                this.columnFPR_CP8YR = base.Columns["FPR_CP8YR"];
                this.columnFPR_CP9XT = base.Columns["FPR_CP9XT"];
                this.columnFPR_CP9YT = base.Columns["FPR_CP9YT"];
                this.columnFPR_CP9ZT = base.Columns["FPR_CP9ZT"];
                this.columnFPR_CP9YR = base.Columns["FPR_CP9YR"];
                this.columnFPR_SP1XT = base.Columns["FPR_SP1XT"];
                this.columnFPR_SP1YT = base.Columns["FPR_SP1YT"];
                this.columnFPR_SP1ZT = base.Columns["FPR_SP1ZT"];
                this.columnFPR_SP1ZA = base.Columns["FPR_SP1ZA"];
                this.columnFPR_SP2XT = base.Columns["FPR_SP2XT"];
                this.columnFPR_SP2YT = base.Columns["FPR_SP2YT"];
                this.columnFPR_SP2ZT = base.Columns["FPR_SP2ZT"];
                this.columnFPR_SP2ZA = base.Columns["FPR_SP2ZA"];
                this.columnFPR_SP3XT = base.Columns["FPR_SP3XT"];
                this.columnFPR_SP3YT = base.Columns["FPR_SP3YT"];
                this.columnFPR_SP3ZT = base.Columns["FPR_SP3ZT"];
                this.columnFPR_SP3ZA = base.Columns["FPR_SP3ZA"];
                this.columnFPR_SP4XT = base.Columns["FPR_SP4XT"];
                this.columnFPR_SP4YT = base.Columns["FPR_SP4YT"];
                this.columnFPR_SP4ZT = base.Columns["FPR_SP4ZT"];
                this.columnFPR_SP4ZA = base.Columns["FPR_SP4ZA"];
                this.columnFPR_SP5XT = base.Columns["FPR_SP5XT"];
                this.columnFPR_SP5YT = base.Columns["FPR_SP5YT"];
                this.columnFPR_SP5ZT = base.Columns["FPR_SP5ZT"];
                this.columnFPR_SP5ZA = base.Columns["FPR_SP5ZA"];
                this.columnFPR_SP6XT = base.Columns["FPR_SP6XT"];
                this.columnFPR_SP6YT = base.Columns["FPR_SP6YT"];
                this.columnFPR_SP6ZT = base.Columns["FPR_SP6ZT"];
                this.columnFPR_SP6ZA = base.Columns["FPR_SP6ZA"];
                this.columnFPR_SP7XT = base.Columns["FPR_SP7XT"];
                this.columnFPR_SP7YT = base.Columns["FPR_SP7YT"];
                this.columnFPR_SP7ZT = base.Columns["FPR_SP7ZT"];
                this.columnFPR_SP7ZA = base.Columns["FPR_SP7ZA"];
                this.columnFPR_SP8XT = base.Columns["FPR_SP8XT"];
                this.columnFPR_SP8YT = base.Columns["FPR_SP8YT"];
                this.columnFPR_SP8ZT = base.Columns["FPR_SP8ZT"];
                this.columnFPR_SP8ZA = base.Columns["FPR_SP8ZA"];
                this.columnFPR_SP9XT = base.Columns["FPR_SP9XT"];
                this.columnFPR_SP9YT = base.Columns["FPR_SP9YT"];
                this.columnFPR_SP9ZT = base.Columns["FPR_SP9ZT"];
                this.columnFPR_SP9ZA = base.Columns["FPR_SP9ZA"];
                this.columnFPR_OX = base.Columns["FPR_OX"];
                this.columnFPR_OY = base.Columns["FPR_OY"];
                this.columnFPR_OZ = base.Columns["FPR_OZ"];
                this.columnFPR_OA = base.Columns["FPR_OA"];
                this.columnFPR_LB = base.Columns["FPR_LB"];
                this.columnFPR_RI = base.Columns["FPR_RI"];
                this.columnFPR_RF = base.Columns["FPR_RF"];
                this.columnFPR_SP1ZB = base.Columns["FPR_SP1ZB"];
                this.columnFPR_SP2ZB = base.Columns["FPR_SP2ZB"];
                this.columnFPR_SP3ZB = base.Columns["FPR_SP3ZB"];
                this.columnFPR_SP4ZB = base.Columns["FPR_SP4ZB"];
                this.columnFPR_SP5ZB = base.Columns["FPR_SP5ZB"];
                this.columnFPR_SP6ZB = base.Columns["FPR_SP6ZB"];
                this.columnFPR_SP7ZB = base.Columns["FPR_SP7ZB"];
                this.columnFPR_SP8ZB = base.Columns["FPR_SP8ZB"];
                this.columnFPR_SP9ZB = base.Columns["FPR_SP9ZB"];
                this.columnDATC = base.Columns["DATC"];
                this.columnDATM = base.Columns["DATM"];
                this.columnUSR_IDM = base.Columns["USR_IDM"];
                this.columnFPR_OX2 = base.Columns["FPR_OX2"];
                this.columnFPR_OY2 = base.Columns["FPR_OY2"];
                this.columnFPR_OZ2 = base.Columns["FPR_OZ2"];
                this.columnFPR_OA2 = base.Columns["FPR_OA2"];
            }
        }
    }
}
