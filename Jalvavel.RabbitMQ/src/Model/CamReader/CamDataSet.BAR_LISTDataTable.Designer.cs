namespace Jalvavel.RabbitMQ.Model.CamReader {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CamDataSet : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class BAR_LISTDataTable : global::System.Data.TypedTableBase<BAR_LISTRow> {

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event BAR_LISTRowChangeEventHandler BAR_LISTRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddBAR_LISTRow(BAR_LISTRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public BAR_LISTRow AddBAR_LISTRow(int KEY, string NOME, string MAT, string PRF, string CODPRF, double LB, double SA, double TA, double LA, double EC, int NP, int BI, int BF, byte PRC, bool AUT, byte TEC, byte G, double XLD, double SC, double SL, double SP, double SRS, double ET, double EP, bool DPALP, bool PU, byte CUT, bool INVALI, double SCRAP, double RSPI, double OVLAP, double SBUT, double RUB, double LUR, byte SUP_N, string CNC, bool RECOK, string COD, bool MULDN, int HOLSPZ, byte MOT, double SB, string CL, string F, string NT, double DMIN, byte UM, double DMINBO, double DMINSTZ, bool CUTIF, bool SEPCUT, byte CRITE, double PPOSA, double PPOSB, double PPOSC, byte FIF, byte STAT, int NPCQ, int RIPCQ, byte TORC, bool PT, int ORD, double PPC, double PEC, double HOLRAF, double MSD, bool FT, int BP, int BC, byte STLOAD, int CNW, bool FPT, int NPPRC, int NUMRAF, double MAXNA, bool RIE, byte STAZ, double DSENSE, byte CRITEF, int NLOT, int TLOT, int KEYT1, int KEYT1MK, int NTT1, int NTT1MK, int KEYT2, int KEYT2MK, int NTT2, int NTT2MK, double LMR, string MKECC2, string MKECC, string MKECC3, string MKECC4, int PACK, byte CRITEO, int KEYOT1, int KEYOT2, byte CRITETR, int TESTTS, double TESTDN, string TESTCOD, double TESTEC, byte CUTSEP, string DATEC, bool RIM, string TIMEC, byte MKSCR, byte MKPLA, bool FC, int PLA_AM, byte PLA_GP, byte PLA_GS, byte PLA_TYPE, int PLA2_AM, byte PLA2_GP, byte PLA2_GS, byte PLA2_TYPE, bool DPT) {
                BAR_LISTRow rowBAR_LISTRow = ((BAR_LISTRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        KEY,
                        NOME,
                        MAT,
                        PRF,
                        CODPRF,
                        LB,
                        SA,
                        TA,
                        LA,
                        EC,
                        NP,
                        BI,
                        BF,
                        PRC,
                        AUT,
                        TEC,
                        G,
                        XLD,
                        SC,
                        SL,
                        SP,
                        SRS,
                        ET,
                        EP,
                        DPALP,
                        PU,
                        CUT,
                        INVALI,
                        SCRAP,
                        RSPI,
                        OVLAP,
                        SBUT,
                        RUB,
                        LUR,
                        SUP_N,
                        CNC,
                        RECOK,
                        COD,
                        MULDN,
                        HOLSPZ,
                        MOT,
                        SB,
                        CL,
                        F,
                        NT,
                        DMIN,
                        UM,
                        DMINBO,
                        DMINSTZ,
                        CUTIF,
                        SEPCUT,
                        CRITE,
                        PPOSA,
                        PPOSB,
                        PPOSC,
                        FIF,
                        STAT,
                        NPCQ,
                        RIPCQ,
                        TORC,
                        PT,
                        ORD,
                        PPC,
                        PEC,
                        HOLRAF,
                        MSD,
                        FT,
                        BP,
                        BC,
                        STLOAD,
                        CNW,
                        FPT,
                        NPPRC,
                        NUMRAF,
                        MAXNA,
                        RIE,
                        STAZ,
                        DSENSE,
                        CRITEF,
                        NLOT,
                        TLOT,
                        KEYT1,
                        KEYT1MK,
                        NTT1,
                        NTT1MK,
                        KEYT2,
                        KEYT2MK,
                        NTT2,
                        NTT2MK,
                        LMR,
                        MKECC2,
                        MKECC,
                        MKECC3,
                        MKECC4,
                        PACK,
                        CRITEO,
                        KEYOT1,
                        KEYOT2,
                        CRITETR,
                        TESTTS,
                        TESTDN,
                        TESTCOD,
                        TESTEC,
                        CUTSEP,
                        DATEC,
                        RIM,
                        TIMEC,
                        MKSCR,
                        MKPLA,
                        FC,
                        PLA_AM,
                        PLA_GP,
                        PLA_GS,
                        PLA_TYPE,
                        PLA2_AM,
                        PLA2_GP,
                        PLA2_GS,
                        PLA2_TYPE,
                        DPT};
                rowBAR_LISTRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowBAR_LISTRow);
                return rowBAR_LISTRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                BAR_LISTDataTable cln = ((BAR_LISTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new BAR_LISTDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnKEY = base.Columns["KEY"];
                this.columnNOME = base.Columns["NOME"];
                this.columnMAT = base.Columns["MAT"];
                this.columnPRF = base.Columns["PRF"];
                this.columnCODPRF = base.Columns["CODPRF"];
                this.columnLB = base.Columns["LB"];
                this.columnSA = base.Columns["SA"];
                this.columnTA = base.Columns["TA"];
                this.columnLA = base.Columns["LA"];
                this.columnEC = base.Columns["EC"];
                this.columnNP = base.Columns["NP"];
                this.columnBI = base.Columns["BI"];
                this.columnBF = base.Columns["BF"];
                this.columnPRC = base.Columns["PRC"];
                this.columnAUT = base.Columns["AUT"];
                this.columnTEC = base.Columns["TEC"];
                this.columnG = base.Columns["G"];
                this.columnXLD = base.Columns["XLD"];
                this.columnSC = base.Columns["SC"];
                this.columnSL = base.Columns["SL"];
                this.columnSP = base.Columns["SP"];
                this.columnSRS = base.Columns["SRS"];
                this.columnET = base.Columns["ET"];
                this.columnEP = base.Columns["EP"];
                this.columnDPALP = base.Columns["DPALP"];
                this.columnPU = base.Columns["PU"];
                this.columnCUT = base.Columns["CUT"];
                this.columnINVALI = base.Columns["INVALI"];
                this.columnSCRAP = base.Columns["SCRAP"];
                this.columnRSPI = base.Columns["RSPI"];
                this.columnOVLAP = base.Columns["OVLAP"];
                this.columnSBUT = base.Columns["SBUT"];
                this.columnRUB = base.Columns["RUB"];
                this.columnLUR = base.Columns["LUR"];
                this.columnSUP_N = base.Columns["SUP_N"];
                this.columnCNC = base.Columns["CNC"];
                this.columnRECOK = base.Columns["RECOK"];
                this.columnCOD = base.Columns["COD"];
                this.columnMULDN = base.Columns["MULDN"];
                this.columnHOLSPZ = base.Columns["HOLSPZ"];
                this.columnMOT = base.Columns["MOT"];
                this.columnSB = base.Columns["SB"];
                this.columnCL = base.Columns["CL"];
                this.columnF = base.Columns["F"];
                this.columnNT = base.Columns["NT"];
                this.columnDMIN = base.Columns["DMIN"];
                this.columnUM = base.Columns["UM"];
                this.columnDMINBO = base.Columns["DMINBO"];
                this.columnDMINSTZ = base.Columns["DMINSTZ"];
                this.columnCUTIF = base.Columns["CUTIF"];
                this.columnSEPCUT = base.Columns["SEPCUT"];
                this.columnCRITE = base.Columns["CRITE"];
                this.columnPPOSA = base.Columns["PPOSA"];
                this.columnPPOSB = base.Columns["PPOSB"];
                this.columnPPOSC = base.Columns["PPOSC"];
                this.columnFIF = base.Columns["FIF"];
                this.columnSTAT = base.Columns["STAT"];
                this.columnNPCQ = base.Columns["NPCQ"];
                this.columnRIPCQ = base.Columns["RIPCQ"];
                this.columnTORC = base.Columns["TORC"];
                this.columnPT = base.Columns["PT"];
                this.columnORD = base.Columns["ORD"];
                this.columnPPC = base.Columns["PPC"];
                this.columnPEC = base.Columns["PEC"];
                this.columnHOLRAF = base.Columns["HOLRAF"];
                this.columnMSD = base.Columns["MSD"];
                this.columnFT = base.Columns["FT"];
                this.columnBP = base.Columns["BP"];
                this.columnBC = base.Columns["BC"];
                this.columnSTLOAD = base.Columns["STLOAD"];
                this.columnCNW = base.Columns["CNW"];
                this.columnFPT = base.Columns["FPT"];
                this.columnNPPRC = base.Columns["NPPRC"];
                this.columnNUMRAF = base.Columns["NUMRAF"];
                this.columnMAXNA = base.Columns["MAXNA"];
                this.columnRIE = base.Columns["RIE"];
                this.columnSTAZ = base.Columns["STAZ"];
                this.columnDSENSE = base.Columns["DSENSE"];
                this.columnCRITEF = base.Columns["CRITEF"];
                this.columnNLOT = base.Columns["NLOT"];
                this.columnTLOT = base.Columns["TLOT"];
                this.columnKEYT1 = base.Columns["KEYT1"];
                this.columnKEYT1MK = base.Columns["KEYT1MK"];
                this.columnNTT1 = base.Columns["NTT1"];
                this.columnNTT1MK = base.Columns["NTT1MK"];
                this.columnKEYT2 = base.Columns["KEYT2"];
                this.columnKEYT2MK = base.Columns["KEYT2MK"];
                this.columnNTT2 = base.Columns["NTT2"];
                this.columnNTT2MK = base.Columns["NTT2MK"];
                this.columnLMR = base.Columns["LMR"];
                this.columnMKECC2 = base.Columns["MKECC2"];
                this.columnMKECC = base.Columns["MKECC"];
                this.columnMKECC3 = base.Columns["MKECC3"];
                this.columnMKECC4 = base.Columns["MKECC4"];
                this.columnPACK = base.Columns["PACK"];
                this.columnCRITEO = base.Columns["CRITEO"];
                this.columnKEYOT1 = base.Columns["KEYOT1"];
                this.columnKEYOT2 = base.Columns["KEYOT2"];
                this.columnCRITETR = base.Columns["CRITETR"];
                this.columnTESTTS = base.Columns["TESTTS"];
                this.columnTESTDN = base.Columns["TESTDN"];
                this.columnTESTCOD = base.Columns["TESTCOD"];
                this.columnTESTEC = base.Columns["TESTEC"];
                this.columnCUTSEP = base.Columns["CUTSEP"];
                this.columnDATEC = base.Columns["DATEC"];
                this.columnRIM = base.Columns["RIM"];
                this.columnTIMEC = base.Columns["TIMEC"];
                this.columnMKSCR = base.Columns["MKSCR"];
                this.columnMKPLA = base.Columns["MKPLA"];
                this.columnFC = base.Columns["FC"];
                this.columnPLA_AM = base.Columns["PLA_AM"];
                this.columnPLA_GP = base.Columns["PLA_GP"];
                this.columnPLA_GS = base.Columns["PLA_GS"];
                this.columnPLA_TYPE = base.Columns["PLA_TYPE"];
                this.columnPLA2_AM = base.Columns["PLA2_AM"];
                this.columnPLA2_GP = base.Columns["PLA2_GP"];
                this.columnPLA2_GS = base.Columns["PLA2_GS"];
                this.columnPLA2_TYPE = base.Columns["PLA2_TYPE"];
                this.columnDPT = base.Columns["DPT"];
            }
        }
    }
}
