namespace NormeLin.Plm.Feedback {
    
    /// <summary>
    /// The column fields and row event fields of the typed data set that its pieces use and none of them declares.
    /// The pieces come from builds that named the same columns otherwise; each other name is a forwarder to the
    /// column at the same place in the table (fields are declared, created in InitClass and looked up in InitVars
    /// in one order).
    /// </summary>
    public partial class Feedbacks {
        public partial class PointDataTable {
            private global::System.Data.DataColumn columnID;
            private global::System.Data.DataColumn columnInt1;
            private global::System.Data.DataColumn columnInt2;
            private global::System.Data.DataColumn columnInt3;
            private global::System.Data.DataColumn columnInt4;
            private global::System.Data.DataColumn columnInt5;
            private global::System.Data.DataColumn columnInvoiceID;
            private global::System.Data.DataColumn columnPartID;
            private global::System.Data.DataColumn columnOutReady;
            private global::System.Data.DataColumn columnOutLoss;
            private global::System.Data.DataColumn columnIn;
            private global::System.Data.DataColumn columnInvokeDA;
            private global::System.Data.DataColumn columnInt6;
            private global::System.Data.DataColumn columnInt7;
            private global::System.Data.DataColumn columnInt8;
            private global::System.Data.DataColumn columnText1;
            private global::System.Data.DataColumn columnText2;
            private global::System.Data.DataColumn columnText3;
            private global::System.Data.DataColumn columnText4;
            private global::System.Data.DataColumn columnText5;
            private global::System.Data.DataColumn columnValue1;
            private global::System.Data.DataColumn columnValue2;
            private global::System.Data.DataColumn columnValue3;
            private global::System.Data.DataColumn columnTaskDA;
            private global::System.Data.DataColumn columnUnitDA;
            private global::System.Data.DataColumn columnCustomerDA;
            private global::System.Data.DataColumn columnDrillsDA;
            private global::System.Data.DataColumn columnOperationDA;
            private global::System.Data.DataColumn columnType;
            private global::System.Data.DataColumn columnPhase;
            private global::System.Data.DataColumn columnStockType;
            private global::System.Data.DataColumn columnInvokeNr;
            private global::System.Data.DataColumn columnUnit;
            private global::System.Data.DataColumn columnTaskNr;
            private global::System.Data.DataColumn columnPlanID;
            private global::System.Data.DataColumn columnDrillsID;
            private global::System.Data.DataColumn columnOperationID;
            private global::System.Data.DataColumn columnPltID;
            private global::System.Data.DataColumn columnSpecID;
            private global::System.Data.DataColumn columnValue4;
            private global::System.Data.DataColumn columnValue5;
            private global::System.Data.DataColumn columnValue6;
            private global::System.Data.DataColumn columnValue7;
            private global::System.Data.DataColumn columnValue8;
            private global::System.Data.DataColumn columnValue9;
            private global::System.Data.DataColumn columnGroupID;
            private global::System.Data.DataColumn columnInvokeID;
            private global::System.Data.DataColumn columnTaskID;
            private global::System.Data.DataColumn columnDrawID;
            private global::System.Data.DataColumn columnTypeStdID;
            private global::System.Data.DataColumn columnCustomerID;
            private global::System.Data.DataColumn columnSpec;
            private global::System.Data.DataColumn columnPartAmountID;
            private global::System.Data.DataColumn columnTypeID;
            private global::System.Data.DataColumn columnSaleID;
            private global::System.Data.DataColumn columnValue10;
            private global::System.Data.DataColumn columnValue11;
            private global::System.Data.DataColumn columnValue12;
            private global::System.Data.DataColumn columnValue13;
            private global::System.Data.DataColumn columnValue14;
            private global::System.Data.DataColumn columnValue15;
            private global::System.Data.DataColumn columnValue16;
            private global::System.Data.DataColumn columnValue17;
            private global::System.Data.DataColumn columnValue18;
            private global::System.Data.DataColumn columnValue19;
            private global::System.Data.DataColumn columnValue20;
            private global::System.Data.DataColumn columnValue21;
            private global::System.Data.DataColumn columnPlanDA;
            private global::System.Data.DataColumn columnPltDA;
            private global::System.Data.DataColumn columnSpecDA;
            private global::System.Data.DataColumn columnPhDA;
            private global::System.Data.DataColumn columnKVeDA;
            private global::System.Data.DataColumn columnValue22;
            private global::System.Data.DataColumn columnValue23;
            private global::System.Data.DataColumn columnValue24;
            private global::System.Data.DataColumn columnValue25;
            private global::System.Data.DataColumn columnValue26;
            private global::System.Data.DataColumn columnValue27;
            private global::System.Data.DataColumn columnValue28;
            private global::System.Data.DataColumn columnValue29;
            private global::System.Data.DataColumn columnValue30;
            private global::System.Data.DataColumn columnValue31;
            private global::System.Data.DataColumn columnValue32;
            private global::System.Data.DataColumn columnValue33;
            private global::System.Data.DataColumn columnValue34;
            private global::System.Data.DataColumn columnValue35;
            private global::System.Data.DataColumn columnValue36;
            private global::System.Data.DataColumn columnValue37;
            private global::System.Data.DataColumn columnValue38;
            private global::System.Data.DataColumn columnValue39;
            private global::System.Data.DataColumn columnValue40;
            private global::System.Data.DataColumn columnValue41;
            private global::System.Data.DataColumn columnValue42;
            private global::System.Data.DataColumn columnOutLossDensity;
            private global::System.Data.DataColumn columnValue43;
            private global::System.Data.DataColumn columnValue44;
            private global::System.Data.DataColumn columnValue45;
            private global::System.Data.DataColumn columnValue46;
            private global::System.Data.DataColumn columnValue47;
            private global::System.Data.DataColumn columnValue48;
            private global::System.Data.DataColumn columnUnitID;
            private global::System.Data.DataColumn columnPhID;
            private global::System.Data.DataColumn columnKDuVoteID;
            private global::System.Data.DataColumn columnKVeID;
            private global::System.Data.DataColumn columnKDusID;
            private global::System.Data.DataColumn columnValue49;
            private global::System.Data.DataColumn columnValue50;
            private global::System.Data.DataColumn columnDate1;
            private global::System.Data.DataColumn columnDate2;
            private global::System.Data.DataColumn columnInt9;
            private global::System.Data.DataColumn columnText6;
            private global::System.Data.DataColumn columnText7;
            private global::System.Data.DataColumn columnText8;
            private global::System.Data.DataColumn columnText9;
            private global::System.Data.DataColumn columnText10;
            private global::System.Data.DataColumn columnText11;
            private global::System.Data.DataColumn columnKDusDA;
            private global::System.Data.DataColumn columnKDuVoteDA;
            private global::System.Data.DataColumn columnStatus;
            private global::System.Data.DataColumn columnDatum;
            private global::System.Data.DataColumn columnBedienr;
            private global::System.Data.DataColumn columnEigeZeit;
            private global::System.Data.DataColumn columnAenderungsZeit;

            public event PointRowChangeEventHandler PointRowChanging;
            public event PointRowChangeEventHandler PointRowChanged;
            public event PointRowChangeEventHandler PointRowDeleting;
            public event PointRowChangeEventHandler PointRowDeleted;

            // Names of the build whose InitVars this table holds, in the same column order.
            private global::System.Data.DataColumn hfn { get { return this.columnID; } set { this.columnID = value; } }
            private global::System.Data.DataColumn hfo { get { return this.columnInt1; } set { this.columnInt1 = value; } }
            private global::System.Data.DataColumn hfp { get { return this.columnInt2; } set { this.columnInt2 = value; } }
            private global::System.Data.DataColumn hfq { get { return this.columnInt3; } set { this.columnInt3 = value; } }
            private global::System.Data.DataColumn hfr { get { return this.columnInt4; } set { this.columnInt4 = value; } }
            private global::System.Data.DataColumn hfs { get { return this.columnInt5; } set { this.columnInt5 = value; } }
            private global::System.Data.DataColumn hft { get { return this.columnInvoiceID; } set { this.columnInvoiceID = value; } }
            private global::System.Data.DataColumn hfu { get { return this.columnPartID; } set { this.columnPartID = value; } }
            private global::System.Data.DataColumn hfv { get { return this.columnOutReady; } set { this.columnOutReady = value; } }
            private global::System.Data.DataColumn hfw { get { return this.columnOutLoss; } set { this.columnOutLoss = value; } }
            private global::System.Data.DataColumn hfx { get { return this.columnIn; } set { this.columnIn = value; } }
            private global::System.Data.DataColumn hfy { get { return this.columnInvokeDA; } set { this.columnInvokeDA = value; } }
            private global::System.Data.DataColumn hfz { get { return this.columnInt6; } set { this.columnInt6 = value; } }
            private global::System.Data.DataColumn hga { get { return this.columnInt7; } set { this.columnInt7 = value; } }
            private global::System.Data.DataColumn hgb { get { return this.columnInt8; } set { this.columnInt8 = value; } }
            private global::System.Data.DataColumn hgc { get { return this.columnText1; } set { this.columnText1 = value; } }
            private global::System.Data.DataColumn hgd { get { return this.columnText2; } set { this.columnText2 = value; } }
            private global::System.Data.DataColumn hge { get { return this.columnText3; } set { this.columnText3 = value; } }
            private global::System.Data.DataColumn hgf { get { return this.columnText4; } set { this.columnText4 = value; } }
            private global::System.Data.DataColumn hgg { get { return this.columnText5; } set { this.columnText5 = value; } }
            private global::System.Data.DataColumn hgh { get { return this.columnValue1; } set { this.columnValue1 = value; } }
            private global::System.Data.DataColumn hgi { get { return this.columnValue2; } set { this.columnValue2 = value; } }
            private global::System.Data.DataColumn hgj { get { return this.columnValue3; } set { this.columnValue3 = value; } }
            private global::System.Data.DataColumn hgk { get { return this.columnTaskDA; } set { this.columnTaskDA = value; } }
            private global::System.Data.DataColumn hgl { get { return this.columnUnitDA; } set { this.columnUnitDA = value; } }
            private global::System.Data.DataColumn hgm { get { return this.columnCustomerDA; } set { this.columnCustomerDA = value; } }
            private global::System.Data.DataColumn hgn { get { return this.columnDrillsDA; } set { this.columnDrillsDA = value; } }
            private global::System.Data.DataColumn hgo { get { return this.columnOperationDA; } set { this.columnOperationDA = value; } }
            private global::System.Data.DataColumn hgp { get { return this.columnType; } set { this.columnType = value; } }
            private global::System.Data.DataColumn hgq { get { return this.columnPhase; } set { this.columnPhase = value; } }
            private global::System.Data.DataColumn hgr { get { return this.columnStockType; } set { this.columnStockType = value; } }
            private global::System.Data.DataColumn hgs { get { return this.columnInvokeNr; } set { this.columnInvokeNr = value; } }
            private global::System.Data.DataColumn hgu { get { return this.columnUnit; } set { this.columnUnit = value; } }
            private global::System.Data.DataColumn hgv { get { return this.columnTaskNr; } set { this.columnTaskNr = value; } }
            private global::System.Data.DataColumn hgw { get { return this.columnPlanID; } set { this.columnPlanID = value; } }
            private global::System.Data.DataColumn hgx { get { return this.columnDrillsID; } set { this.columnDrillsID = value; } }
            private global::System.Data.DataColumn hgy { get { return this.columnOperationID; } set { this.columnOperationID = value; } }
            private global::System.Data.DataColumn hgz { get { return this.columnPltID; } set { this.columnPltID = value; } }
            private global::System.Data.DataColumn hha { get { return this.columnSpecID; } set { this.columnSpecID = value; } }
            private global::System.Data.DataColumn hhb { get { return this.columnValue4; } set { this.columnValue4 = value; } }
            private global::System.Data.DataColumn hhc { get { return this.columnValue5; } set { this.columnValue5 = value; } }
            private global::System.Data.DataColumn hhd { get { return this.columnValue6; } set { this.columnValue6 = value; } }
            private global::System.Data.DataColumn hhe { get { return this.columnValue7; } set { this.columnValue7 = value; } }
            private global::System.Data.DataColumn hhf { get { return this.columnValue8; } set { this.columnValue8 = value; } }
            private global::System.Data.DataColumn hhg { get { return this.columnValue9; } set { this.columnValue9 = value; } }
            private global::System.Data.DataColumn hhh { get { return this.columnGroupID; } set { this.columnGroupID = value; } }
            private global::System.Data.DataColumn hhi { get { return this.columnInvokeID; } set { this.columnInvokeID = value; } }
            private global::System.Data.DataColumn hhj { get { return this.columnTaskID; } set { this.columnTaskID = value; } }
            private global::System.Data.DataColumn hhk { get { return this.columnDrawID; } set { this.columnDrawID = value; } }
            private global::System.Data.DataColumn hhl { get { return this.columnTypeStdID; } set { this.columnTypeStdID = value; } }
            private global::System.Data.DataColumn hhm { get { return this.columnCustomerID; } set { this.columnCustomerID = value; } }
            private global::System.Data.DataColumn hhn { get { return this.columnSpec; } set { this.columnSpec = value; } }
            private global::System.Data.DataColumn hho { get { return this.columnPartAmountID; } set { this.columnPartAmountID = value; } }
            private global::System.Data.DataColumn hhp { get { return this.columnTypeID; } set { this.columnTypeID = value; } }
            private global::System.Data.DataColumn hhq { get { return this.columnSaleID; } set { this.columnSaleID = value; } }
            private global::System.Data.DataColumn hhr { get { return this.columnValue10; } set { this.columnValue10 = value; } }
            private global::System.Data.DataColumn hhs { get { return this.columnValue11; } set { this.columnValue11 = value; } }
            private global::System.Data.DataColumn hht { get { return this.columnValue12; } set { this.columnValue12 = value; } }
            private global::System.Data.DataColumn hhu { get { return this.columnValue13; } set { this.columnValue13 = value; } }
            private global::System.Data.DataColumn hhv { get { return this.columnValue14; } set { this.columnValue14 = value; } }
            private global::System.Data.DataColumn hhw { get { return this.columnValue15; } set { this.columnValue15 = value; } }
            private global::System.Data.DataColumn hhx { get { return this.columnValue16; } set { this.columnValue16 = value; } }
            private global::System.Data.DataColumn hhy { get { return this.columnValue17; } set { this.columnValue17 = value; } }
            private global::System.Data.DataColumn hhz { get { return this.columnValue18; } set { this.columnValue18 = value; } }
            private global::System.Data.DataColumn hia { get { return this.columnValue19; } set { this.columnValue19 = value; } }
            private global::System.Data.DataColumn hib { get { return this.columnValue20; } set { this.columnValue20 = value; } }
            private global::System.Data.DataColumn hic { get { return this.columnValue21; } set { this.columnValue21 = value; } }
            private global::System.Data.DataColumn hid { get { return this.columnPlanDA; } set { this.columnPlanDA = value; } }
            private global::System.Data.DataColumn hie { get { return this.columnPltDA; } set { this.columnPltDA = value; } }
            private global::System.Data.DataColumn hif { get { return this.columnSpecDA; } set { this.columnSpecDA = value; } }
            private global::System.Data.DataColumn hig { get { return this.columnPhDA; } set { this.columnPhDA = value; } }
            private global::System.Data.DataColumn hih { get { return this.columnKVeDA; } set { this.columnKVeDA = value; } }
            private global::System.Data.DataColumn hii { get { return this.columnValue22; } set { this.columnValue22 = value; } }
            private global::System.Data.DataColumn hij { get { return this.columnValue23; } set { this.columnValue23 = value; } }
            private global::System.Data.DataColumn hik { get { return this.columnValue24; } set { this.columnValue24 = value; } }
            private global::System.Data.DataColumn hil { get { return this.columnValue25; } set { this.columnValue25 = value; } }
            private global::System.Data.DataColumn him { get { return this.columnValue26; } set { this.columnValue26 = value; } }
            private global::System.Data.DataColumn hin { get { return this.columnValue27; } set { this.columnValue27 = value; } }
            private global::System.Data.DataColumn hio { get { return this.columnValue28; } set { this.columnValue28 = value; } }
            private global::System.Data.DataColumn hip { get { return this.columnValue29; } set { this.columnValue29 = value; } }
            private global::System.Data.DataColumn hiq { get { return this.columnValue30; } set { this.columnValue30 = value; } }
            private global::System.Data.DataColumn hir { get { return this.columnValue31; } set { this.columnValue31 = value; } }
            private global::System.Data.DataColumn his { get { return this.columnValue32; } set { this.columnValue32 = value; } }
            private global::System.Data.DataColumn hit { get { return this.columnValue33; } set { this.columnValue33 = value; } }
            private global::System.Data.DataColumn hiu { get { return this.columnValue34; } set { this.columnValue34 = value; } }
            private global::System.Data.DataColumn hiv { get { return this.columnValue35; } set { this.columnValue35 = value; } }
            private global::System.Data.DataColumn hiw { get { return this.columnValue36; } set { this.columnValue36 = value; } }
            private global::System.Data.DataColumn hix { get { return this.columnValue37; } set { this.columnValue37 = value; } }
            private global::System.Data.DataColumn hiy { get { return this.columnValue38; } set { this.columnValue38 = value; } }
            private global::System.Data.DataColumn hiz { get { return this.columnValue39; } set { this.columnValue39 = value; } }
            private global::System.Data.DataColumn hja { get { return this.columnValue40; } set { this.columnValue40 = value; } }
            private global::System.Data.DataColumn hjb { get { return this.columnValue41; } set { this.columnValue41 = value; } }
            private global::System.Data.DataColumn hjc { get { return this.columnValue42; } set { this.columnValue42 = value; } }
            private global::System.Data.DataColumn hjd { get { return this.columnOutLossDensity; } set { this.columnOutLossDensity = value; } }
            private global::System.Data.DataColumn hje { get { return this.columnValue43; } set { this.columnValue43 = value; } }
            private global::System.Data.DataColumn hjf { get { return this.columnValue44; } set { this.columnValue44 = value; } }
            private global::System.Data.DataColumn hjg { get { return this.columnValue45; } set { this.columnValue45 = value; } }
            private global::System.Data.DataColumn hjh { get { return this.columnValue46; } set { this.columnValue46 = value; } }
            private global::System.Data.DataColumn hji { get { return this.columnValue47; } set { this.columnValue47 = value; } }
            private global::System.Data.DataColumn hjj { get { return this.columnValue48; } set { this.columnValue48 = value; } }
            private global::System.Data.DataColumn hjk { get { return this.columnUnitID; } set { this.columnUnitID = value; } }
            private global::System.Data.DataColumn hjl { get { return this.columnPhID; } set { this.columnPhID = value; } }
            private global::System.Data.DataColumn hjm { get { return this.columnKDuVoteID; } set { this.columnKDuVoteID = value; } }
            private global::System.Data.DataColumn hjn { get { return this.columnKVeID; } set { this.columnKVeID = value; } }
            private global::System.Data.DataColumn hjo { get { return this.columnKDusID; } set { this.columnKDusID = value; } }
            private global::System.Data.DataColumn hjp { get { return this.columnValue49; } set { this.columnValue49 = value; } }
            private global::System.Data.DataColumn hjq { get { return this.columnValue50; } set { this.columnValue50 = value; } }
            private global::System.Data.DataColumn hjr { get { return this.columnDate1; } set { this.columnDate1 = value; } }
            private global::System.Data.DataColumn hjs { get { return this.columnDate2; } set { this.columnDate2 = value; } }
            private global::System.Data.DataColumn hjt { get { return this.columnInt9; } set { this.columnInt9 = value; } }
            private global::System.Data.DataColumn hju { get { return this.columnText6; } set { this.columnText6 = value; } }
            private global::System.Data.DataColumn hjv { get { return this.columnText7; } set { this.columnText7 = value; } }
            private global::System.Data.DataColumn hjw { get { return this.columnText8; } set { this.columnText8 = value; } }
            private global::System.Data.DataColumn hjx { get { return this.columnText9; } set { this.columnText9 = value; } }
            private global::System.Data.DataColumn hjy { get { return this.columnText10; } set { this.columnText10 = value; } }
            private global::System.Data.DataColumn hjz { get { return this.columnText11; } set { this.columnText11 = value; } }
            private global::System.Data.DataColumn hka { get { return this.columnKDusDA; } set { this.columnKDusDA = value; } }
            private global::System.Data.DataColumn hkb { get { return this.columnKDuVoteDA; } set { this.columnKDuVoteDA = value; } }
            private global::System.Data.DataColumn hkc { get { return this.columnStatus; } set { this.columnStatus = value; } }
            private global::System.Data.DataColumn hkd { get { return this.columnDatum; } set { this.columnDatum = value; } }
            private global::System.Data.DataColumn hke { get { return this.columnBedienr; } set { this.columnBedienr = value; } }
            private global::System.Data.DataColumn hkf { get { return this.columnEigeZeit; } set { this.columnEigeZeit = value; } }
            private global::System.Data.DataColumn hkg { get { return this.columnAenderungsZeit; } set { this.columnAenderungsZeit = value; } }
        }

        public partial class RTMDataTable {
            private global::System.Data.DataColumn hkm;
            private global::System.Data.DataColumn hkn;
            private global::System.Data.DataColumn hko;
            private global::System.Data.DataColumn hkp;
            private global::System.Data.DataColumn hkq;
            private global::System.Data.DataColumn hkr;
            private global::System.Data.DataColumn hks;
            private global::System.Data.DataColumn hkt;
            private global::System.Data.DataColumn hku;
            private global::System.Data.DataColumn hkv;
            private global::System.Data.DataColumn hkw;
            private global::System.Data.DataColumn hkx;
            private global::System.Data.DataColumn hky;
            private global::System.Data.DataColumn hkz;
            private global::System.Data.DataColumn hla;
            private global::System.Data.DataColumn hlb;
            private global::System.Data.DataColumn hlc;
            private global::System.Data.DataColumn hld;
            private global::System.Data.DataColumn hle;
            private global::System.Data.DataColumn hlf;
            private global::System.Data.DataColumn hlg;
            private global::System.Data.DataColumn hlh;
            private global::System.Data.DataColumn hli;
            private global::System.Data.DataColumn hlj;
            private global::System.Data.DataColumn hlk;
            private global::System.Data.DataColumn hll;
            private global::System.Data.DataColumn hlm;
            private global::System.Data.DataColumn hln;
            private global::System.Data.DataColumn hlo;
            private global::System.Data.DataColumn hlp;
            private global::System.Data.DataColumn hlq;
            private global::System.Data.DataColumn hlr;
            private global::System.Data.DataColumn hls;
            private global::System.Data.DataColumn hlt;
            private global::System.Data.DataColumn hlu;
            private global::System.Data.DataColumn hlv;
            private global::System.Data.DataColumn hlw;
            private global::System.Data.DataColumn hlx;
            private global::System.Data.DataColumn hly;
            private global::System.Data.DataColumn hlz;
            private global::System.Data.DataColumn hma;
            private global::System.Data.DataColumn hmb;
            private global::System.Data.DataColumn hmc;
            private global::System.Data.DataColumn hmd;
            private global::System.Data.DataColumn hme;
            private global::System.Data.DataColumn hmf;

            private RTMRowChangeEventHandler rtmRowChanging;
            private RTMRowChangeEventHandler rtmRowChanged;
            private RTMRowChangeEventHandler rtmRowDeleting;
            private RTMRowChangeEventHandler rtmRowDeleted;

            // Column order of AddRTMRow: FRR_ID, WS_ID, FRR_PRC_CNT, FRR_WS_MM, CPY_ID, ...
            public global::System.Data.DataColumn WS_IDColumn { get { return this.hkn; } }
            public global::System.Data.DataColumn FRR_WS_MMColumn { get { return this.hkp; } }
            public global::System.Data.DataColumn CPY_IDColumn { get { return this.hkq; } }
        }

        public partial class AlarmDataTable {
            private global::System.Data.DataColumn hra;
            private global::System.Data.DataColumn hrb;
            private global::System.Data.DataColumn hrc;
            private global::System.Data.DataColumn hrd;
            private global::System.Data.DataColumn hre;
            private global::System.Data.DataColumn hrf;
            private global::System.Data.DataColumn hrg;
            private global::System.Data.DataColumn hrh;
            private global::System.Data.DataColumn hri;
            private global::System.Data.DataColumn hrj;
            private global::System.Data.DataColumn hrk;
            private global::System.Data.DataColumn hrl;
            private global::System.Data.DataColumn hrm;
            private global::System.Data.DataColumn hrn;
            private global::System.Data.DataColumn hro;
            private global::System.Data.DataColumn hrp;
            private global::System.Data.DataColumn hrq;
            private global::System.Data.DataColumn hrr;

            private AlarmRowChangeEventHandler alarmRowChanging;
            private AlarmRowChangeEventHandler alarmRowChanged;
            private AlarmRowChangeEventHandler alarmRowDeleting;
            private AlarmRowChangeEventHandler alarmRowDeleted;

            // Column order of AddAlarmRow: FAR_ID, WS_ID, FAR_PRC_CNT, FAR_WS_MM, CPY_ID, ...
            public global::System.Data.DataColumn WS_IDColumn { get { return this.hrb; } }
            public global::System.Data.DataColumn FAR_WS_MMColumn { get { return this.hrd; } }
            public global::System.Data.DataColumn CPY_IDColumn { get { return this.hre; } }
        }

        public partial class FeedbackDataTable {
            // Names of the build whose InitClass this table holds, in the order of the column fields.
            private global::System.Data.DataColumn FeedbackId1Column { get { return this.columnID; } set { this.columnID = value; } }
            private global::System.Data.DataColumn LayerIndexColumn { get { return this.columnIDPRITEM; } set { this.columnIDPRITEM = value; } }
            private global::System.Data.DataColumn LayerCountColumn { get { return this.columnR; } set { this.columnR = value; } }
            private global::System.Data.DataColumn LayerWidthIndexColumn { get { return this.columnD; } set { this.columnD = value; } }
            private global::System.Data.DataColumn LayerWidthCountColumn { get { return this.columnAC; } set { this.columnAC = value; } }
            private global::System.Data.DataColumn AddConstant1Column { get { return this.columnAP; } set { this.columnAP = value; } }
            private global::System.Data.DataColumn AddConstant2Column { get { return this.columnA2L; } set { this.columnA2L = value; } }
            private global::System.Data.DataColumn IKColumn { get { return this.columnA3L; } set { this.columnA3L = value; } }
            private global::System.Data.DataColumn FabModNumberColumn { get { return this.columnF; } set { this.columnF = value; } }
            private global::System.Data.DataColumn CutModNumberColumn { get { return this.columnMD; } set { this.columnMD = value; } }
            private global::System.Data.DataColumn PaintModNumberColumn { get { return this.columnMP; } set { this.columnMP = value; } }
            private global::System.Data.DataColumn StoreModNumberColumn { get { return this.columnM2L; } set { this.columnM2L = value; } }
            private global::System.Data.DataColumn retourModNumberColumn { get { return this.columnM3L; } set { this.columnM3L = value; } }
            private global::System.Data.DataColumn DocumentIdColumn { get { return this.columnZPH; } set { this.columnZPH = value; } }
            private global::System.Data.DataColumn XbmcIdColumn { get { return this.columnZ; } set { this.columnZ = value; } }
            private global::System.Data.DataColumn DbEntryIdColumn { get { return this.columnP; } set { this.columnP = value; } }
            private global::System.Data.DataColumn SourceEntryIdColumn { get { return this.columnZL; } set { this.columnZL = value; } }
            private global::System.Data.DataColumn FeedbackModificationTypeIdColumn { get { return this.columnREF; } set { this.columnREF = value; } }
            private global::System.Data.DataColumn TranslatedFbDataDocRelationIdColumn { get { return this.columnPROD; } set { this.columnPROD = value; } }
            private global::System.Data.DataColumn LayerResBarOptGrinding2Column { get { return this.columnLN; } set { this.columnLN = value; } }
            private global::System.Data.DataColumn LayerResBarOptProfile2Column { get { return this.columnMIN; } set { this.columnMIN = value; } }
            private global::System.Data.DataColumn LayerResBarOptGrindingRow2Column { get { return this.columnRM; } set { this.columnRM = value; } }
            private global::System.Data.DataColumn LayerResBarOptGrindingGM2Column { get { return this.columnCAL; } set { this.columnCAL = value; } }
            private global::System.Data.DataColumn LayerResBarOptGrindingProfileRow2Column { get { return this.columnDAM; } set { this.columnDAM = value; } }
            private global::System.Data.DataColumn LayerResBarOptGrindingProfileColumn2Column { get { return this.columnDAF; } set { this.columnDAF = value; } }
            private global::System.Data.DataColumn XbmcIsStatResColumn { get { return this.columnDEL; } set { this.columnDEL = value; } }
            private global::System.Data.DataColumn XbmcProfileSideColumn { get { return this.columnDVR; } set { this.columnDVR = value; } }
            private global::System.Data.DataColumn XbmcErrorTextColumn { get { return this.columnPCM; } set { this.columnPCM = value; } }
            private global::System.Data.DataColumn XbmcSolidBundWColumn { get { return this.columnRGL; } set { this.columnRGL = value; } }
            private global::System.Data.DataColumn XbmcSolidBundGsColumn { get { return this.columnAPR; } set { this.columnAPR = value; } }
            private global::System.Data.DataColumn XbmcBbwColumn { get { return this.columnNBX; } set { this.columnNBX = value; } }
            private global::System.Data.DataColumn WireGMm2mColumn { get { return this.columnASO; } set { this.columnASO = value; } }
            private global::System.Data.DataColumn WireMainGmsm2Column { get { return this.columnTAL; } set { this.columnTAL = value; } }
            private global::System.Data.DataColumn WireAddGmOMm2Column { get { return this.columnLGT; } set { this.columnLGT = value; } }
            private global::System.Data.DataColumn WireAddGmIMm2Column { get { return this.columnPCC; } set { this.columnPCC = value; } }
            private global::System.Data.DataColumn WireSeGmOMm2Column { get { return this.columnFRD; } set { this.columnFRD = value; } }
            private global::System.Data.DataColumn WireSeGmIMm2Column { get { return this.columnDBC; } set { this.columnDBC = value; } }
            private global::System.Data.DataColumn XbmcXMm100Column { get { return this.columnDPC; } set { this.columnDPC = value; } }
            private global::System.Data.DataColumn XbmcYMm100Column { get { return this.columnINV; } set { this.columnINV = value; } }
            private global::System.Data.DataColumn XbmcZMmColumn { get { return this.columnIDE; } set { this.columnIDE = value; } }
            private global::System.Data.DataColumn XbmcBm90Column { get { return this.columnIXC; } set { this.columnIXC = value; } }
            private global::System.Data.DataColumn XbmcIsOrNotOnStockColumn { get { return this.columnIRC; } set { this.columnIRC = value; } }
            private global::System.Data.DataColumn XbmcNestbarColumn { get { return this.columnPK; } set { this.columnPK = value; } }
            private global::System.Data.DataColumn LayerResBarLengthCorrection2Column { get { return this.columnPM; } set { this.columnPM = value; } }
            private global::System.Data.DataColumn LayerResBarNumberOfParts2Column { get { return this.columnWF; } set { this.columnWF = value; } }
            private global::System.Data.DataColumn LayerResBarOptBunching1Column { get { return this.columnWD; } set { this.columnWD = value; } }
            private global::System.Data.DataColumn LayerResBarOptCenteringColumn { get { return this.columnTRC; } set { this.columnTRC = value; } }
            private global::System.Data.DataColumn LayerResBarOptBending0Column { get { return this.columnDATE; } set { this.columnDATE = value; } }
            private global::System.Data.DataColumn StatResNumberColumn { get { return this.columnField49; } set { this.columnField49 = value; } }
            private global::System.Data.DataColumn FPosYColumn { get { return this.columnField50; } set { this.columnField50 = value; } }
            private global::System.Data.DataColumn FPosXColumn { get { return this.columnField51; } set { this.columnField51 = value; } }
            private global::System.Data.DataColumn SPolTextColumn { get { return this.columnField52; } set { this.columnField52 = value; } }
            private global::System.Data.DataColumn SPolDatetimeColumn { get { return this.columnField53; } set { this.columnField53 = value; } }
            private global::System.Data.DataColumn SUsIdColumn { get { return this.columnField54; } set { this.columnField54 = value; } }
            private global::System.Data.DataColumn SPolNumberColumn { get { return this.columnField55; } set { this.columnField55 = value; } }
            private global::System.Data.DataColumn StatResZRadColumn { get { return this.columnField56; } set { this.columnField56 = value; } }
            private global::System.Data.DataColumn CquXMMColumn { get { return this.columnField57; } set { this.columnField57 = value; } }
            private global::System.Data.DataColumn CquXMm65Column { get { return this.columnField58; } set { this.columnField58 = value; } }
            private global::System.Data.DataColumn CquYMmColumn { get { return this.columnField59; } set { this.columnField59 = value; } }
            private global::System.Data.DataColumn CquYPlus65Column { get { return this.columnField60; } set { this.columnField60 = value; } }
            private global::System.Data.DataColumn CquZDegColumn { get { return this.columnField61; } set { this.columnField61 = value; } }
            private global::System.Data.DataColumn CquPos407_410ByteColumn { get { return this.columnField62; } set { this.columnField62 = value; } }
            private global::System.Data.DataColumn CquPos408_411ByteColumn { get { return this.columnField63; } set { this.columnField63 = value; } }
            private global::System.Data.DataColumn XbmcXMmColumn { get { return this.columnField64; } set { this.columnField64 = value; } }
            private global::System.Data.DataColumn XbmcYMmColumn { get { return this.columnField65; } set { this.columnField65 = value; } }
            private global::System.Data.DataColumn XbmcIdTextColumn { get { return this.columnField66; } set { this.columnField66 = value; } }
            private global::System.Data.DataColumn XbmcModeTextColumn { get { return this.columnField67; } set { this.columnField67 = value; } }
            private global::System.Data.DataColumn LayerResBarOptGrindingRow1Column { get { return this.columnField68; } set { this.columnField68 = value; } }
            private global::System.Data.DataColumn LayerResBarOptGrindingGMSolic1Column { get { return this.columnField69; } set { this.columnField69 = value; } }
            private global::System.Data.DataColumn LayerResBarOptGrindingProfileRow1Column { get { return this.columnField70; } set { this.columnField70 = value; } }
            private global::System.Data.DataColumn LayerResBarOptGrindingProfileColumn1Column { get { return this.columnField71; } set { this.columnField71 = value; } }
            private global::System.Data.DataColumn LayerResBarLengthCorrection1Column { get { return this.columnField72; } set { this.columnField72 = value; } }
            private global::System.Data.DataColumn LayerResBarNumberOfParts1Column { get { return this.columnField73; } set { this.columnField73 = value; } }
            private global::System.Data.DataColumn CquIdColumn { get { return this.columnField74; } set { this.columnField74 = value; } }
            private global::System.Data.DataColumn CquNumberColumn { get { return this.columnField75; } set { this.columnField75 = value; } }
            private global::System.Data.DataColumn CquTextColumn { get { return this.columnField76; } set { this.columnField76 = value; } }
            private global::System.Data.DataColumn HubXPosColumn { get { return this.columnField77; } set { this.columnField77 = value; } }
            private global::System.Data.DataColumn HubTextColumn { get { return this.columnField78; } set { this.columnField78 = value; } }
            private global::System.Data.DataColumn HubWeightColumn { get { return this.columnField79; } set { this.columnField79 = value; } }
            private global::System.Data.DataColumn TestLaengeColumn { get { return this.columnField80; } set { this.columnField80 = value; } }
            private global::System.Data.DataColumn APlusColumn { get { return this.columnField81; } set { this.columnField81 = value; } }
            private global::System.Data.DataColumn EsColumn { get { return this.columnField82; } set { this.columnField82 = value; } }
            private global::System.Data.DataColumn EsPlusColumn { get { return this.columnField83; } set { this.columnField83 = value; } }
            private global::System.Data.DataColumn Esnull2PosColumn { get { return this.columnField84; } set { this.columnField84 = value; } }
            private global::System.Data.DataColumn kOPosColumn { get { return this.columnField85; } set { this.columnField85 = value; } }
            private global::System.Data.DataColumn SProdLengthColumn { get { return this.columnField86; } set { this.columnField86 = value; } }
            private global::System.Data.DataColumn SProdOtherColumn { get { return this.columnField87; } set { this.columnField87 = value; } }
            private global::System.Data.DataColumn SProdSubColumn { get { return this.columnField88; } set { this.columnField88 = value; } }
            private global::System.Data.DataColumn SProdSPolNumColumn { get { return this.columnField89; } set { this.columnField89 = value; } }
            private global::System.Data.DataColumn SProdNumColumn { get { return this.columnField90; } set { this.columnField90 = value; } }
            private global::System.Data.DataColumn SProdSubNumColumn { get { return this.columnField91; } set { this.columnField91 = value; } }
            private global::System.Data.DataColumn GroundBeltFeedbackColumn { get { return this.columnField92; } set { this.columnField92 = value; } }
            private global::System.Data.DataColumn FeddbackDateColumn { get { return this.columnField93; } set { this.columnField93 = value; } }
            private global::System.Data.DataColumn SProdInternalRejectColumn { get { return this.columnField94; } set { this.columnField94 = value; } }
            private global::System.Data.DataColumn SProdHasChangeColumn { get { return this.columnField95; } set { this.columnField95 = value; } }
            private global::System.Data.DataColumn SProdStateColumn { get { return this.columnField96; } set { this.columnField96 = value; } }
            private global::System.Data.DataColumn HubCornerPointColumn { get { return this.columnField97; } set { this.columnField97 = value; } }
            private global::System.Data.DataColumn LayerStatResPosColumn { get { return this.columnField98; } set { this.columnField98 = value; } }
            private global::System.Data.DataColumn LayerIsStatResColumn { get { return this.columnField99; } set { this.columnField99 = value; } }
            private global::System.Data.DataColumn LayerResBarChangeZDiffColumn { get { return this.columnField100; } set { this.columnField100 = value; } }
            private global::System.Data.DataColumn LayerResBarSolidBundWColumn { get { return this.columnField101; } set { this.columnField101 = value; } }
            private global::System.Data.DataColumn LayerResBarOptGrinding1Column { get { return this.columnField102; } set { this.columnField102 = value; } }
            private global::System.Data.DataColumn LayerResBarOptProfile1Column { get { return this.columnField103; } set { this.columnField103 = value; } }
            private global::System.Data.DataColumn SProdPaintColourColumn { get { return this.columnField104; } set { this.columnField104 = value; } }
            private global::System.Data.DataColumn SProdPaintCoilerManufColumn { get { return this.columnField105; } set { this.columnField105 = value; } }
            private global::System.Data.DataColumn SProdWeightColumn { get { return this.columnField106; } set { this.columnField106 = value; } }
            private global::System.Data.DataColumn SProdCrossSectionColumn { get { return this.columnField107; } set { this.columnField107 = value; } }
            private global::System.Data.DataColumn SProdSeQm2mColumn { get { return this.columnField108; } set { this.columnField108 = value; } }
            private global::System.Data.DataColumn SProdSeGMm2mColumn { get { return this.columnField109; } set { this.columnField109 = value; } }
            private global::System.Data.DataColumn HubYPosColumn { get { return this.columnField110; } set { this.columnField110 = value; } }
            private global::System.Data.DataColumn HubCornerDDistColumn { get { return this.columnField111; } set { this.columnField111 = value; } }
            private global::System.Data.DataColumn HubZDegColumn { get { return this.columnField112; } set { this.columnField112 = value; } }
            private global::System.Data.DataColumn HubCornerLDistColumn { get { return this.columnField113; } set { this.columnField113 = value; } }
            private global::System.Data.DataColumn HubLengthColumn { get { return this.columnField114; } set { this.columnField114 = value; } }

            // Names of the build whose InitVars this table holds, in the same order.
            private global::System.Data.DataColumn hml { get { return this.columnID; } set { this.columnID = value; } }
            private global::System.Data.DataColumn hmm { get { return this.columnIDPRITEM; } set { this.columnIDPRITEM = value; } }
            private global::System.Data.DataColumn hmn { get { return this.columnR; } set { this.columnR = value; } }
            private global::System.Data.DataColumn hmo { get { return this.columnD; } set { this.columnD = value; } }
            private global::System.Data.DataColumn hmp { get { return this.columnAC; } set { this.columnAC = value; } }
            private global::System.Data.DataColumn hmq { get { return this.columnAP; } set { this.columnAP = value; } }
            private global::System.Data.DataColumn hmr { get { return this.columnA2L; } set { this.columnA2L = value; } }
            private global::System.Data.DataColumn hms { get { return this.columnA3L; } set { this.columnA3L = value; } }
            private global::System.Data.DataColumn hmt { get { return this.columnF; } set { this.columnF = value; } }
            private global::System.Data.DataColumn hmu { get { return this.columnMD; } set { this.columnMD = value; } }
            private global::System.Data.DataColumn hmv { get { return this.columnMP; } set { this.columnMP = value; } }
            private global::System.Data.DataColumn hmw { get { return this.columnM2L; } set { this.columnM2L = value; } }
            private global::System.Data.DataColumn hmx { get { return this.columnM3L; } set { this.columnM3L = value; } }
            private global::System.Data.DataColumn hmy { get { return this.columnZPH; } set { this.columnZPH = value; } }
            private global::System.Data.DataColumn hmz { get { return this.columnZ; } set { this.columnZ = value; } }
            private global::System.Data.DataColumn hna { get { return this.columnP; } set { this.columnP = value; } }
            private global::System.Data.DataColumn hnb { get { return this.columnZL; } set { this.columnZL = value; } }
            private global::System.Data.DataColumn hnc { get { return this.columnREF; } set { this.columnREF = value; } }
            private global::System.Data.DataColumn hnd { get { return this.columnPROD; } set { this.columnPROD = value; } }
            private global::System.Data.DataColumn hne { get { return this.columnLN; } set { this.columnLN = value; } }
            private global::System.Data.DataColumn hnf { get { return this.columnMIN; } set { this.columnMIN = value; } }
            private global::System.Data.DataColumn hng { get { return this.columnRM; } set { this.columnRM = value; } }
            private global::System.Data.DataColumn hnh { get { return this.columnCAL; } set { this.columnCAL = value; } }
            private global::System.Data.DataColumn hni { get { return this.columnDAM; } set { this.columnDAM = value; } }
            private global::System.Data.DataColumn hnj { get { return this.columnDAF; } set { this.columnDAF = value; } }
            private global::System.Data.DataColumn hnk { get { return this.columnDEL; } set { this.columnDEL = value; } }
            private global::System.Data.DataColumn hnl { get { return this.columnDVR; } set { this.columnDVR = value; } }
            private global::System.Data.DataColumn hnm { get { return this.columnPCM; } set { this.columnPCM = value; } }
            private global::System.Data.DataColumn hnn { get { return this.columnRGL; } set { this.columnRGL = value; } }
            private global::System.Data.DataColumn hno { get { return this.columnAPR; } set { this.columnAPR = value; } }
            private global::System.Data.DataColumn hnp { get { return this.columnNBX; } set { this.columnNBX = value; } }
            private global::System.Data.DataColumn hnq { get { return this.columnASO; } set { this.columnASO = value; } }
            private global::System.Data.DataColumn hnr { get { return this.columnTAL; } set { this.columnTAL = value; } }
            private global::System.Data.DataColumn hns { get { return this.columnLGT; } set { this.columnLGT = value; } }
            private global::System.Data.DataColumn hnt { get { return this.columnPCC; } set { this.columnPCC = value; } }
            private global::System.Data.DataColumn hnu { get { return this.columnFRD; } set { this.columnFRD = value; } }
            private global::System.Data.DataColumn hnv { get { return this.columnDBC; } set { this.columnDBC = value; } }
            private global::System.Data.DataColumn hnw { get { return this.columnDPC; } set { this.columnDPC = value; } }
            private global::System.Data.DataColumn hnx { get { return this.columnINV; } set { this.columnINV = value; } }
            private global::System.Data.DataColumn hny { get { return this.columnIDE; } set { this.columnIDE = value; } }
            private global::System.Data.DataColumn hnz { get { return this.columnIXC; } set { this.columnIXC = value; } }
            private global::System.Data.DataColumn hoa { get { return this.columnIRC; } set { this.columnIRC = value; } }
            private global::System.Data.DataColumn hob { get { return this.columnPK; } set { this.columnPK = value; } }
            private global::System.Data.DataColumn hoc { get { return this.columnPM; } set { this.columnPM = value; } }
            private global::System.Data.DataColumn hod { get { return this.columnWF; } set { this.columnWF = value; } }
            private global::System.Data.DataColumn hoe { get { return this.columnWD; } set { this.columnWD = value; } }
            private global::System.Data.DataColumn hof { get { return this.columnTRC; } set { this.columnTRC = value; } }
            private global::System.Data.DataColumn hog { get { return this.columnDATE; } set { this.columnDATE = value; } }
            private global::System.Data.DataColumn hoh { get { return this.columnField49; } set { this.columnField49 = value; } }
            private global::System.Data.DataColumn hoi { get { return this.columnField50; } set { this.columnField50 = value; } }
            private global::System.Data.DataColumn hoj { get { return this.columnField51; } set { this.columnField51 = value; } }
            private global::System.Data.DataColumn hok { get { return this.columnField52; } set { this.columnField52 = value; } }
            private global::System.Data.DataColumn hol { get { return this.columnField53; } set { this.columnField53 = value; } }
            private global::System.Data.DataColumn hom { get { return this.columnField54; } set { this.columnField54 = value; } }
            private global::System.Data.DataColumn hon { get { return this.columnField55; } set { this.columnField55 = value; } }
            private global::System.Data.DataColumn hoo { get { return this.columnField56; } set { this.columnField56 = value; } }
            private global::System.Data.DataColumn hop { get { return this.columnField57; } set { this.columnField57 = value; } }
            private global::System.Data.DataColumn hoq { get { return this.columnField58; } set { this.columnField58 = value; } }
            private global::System.Data.DataColumn hor { get { return this.columnField59; } set { this.columnField59 = value; } }
            private global::System.Data.DataColumn hos { get { return this.columnField60; } set { this.columnField60 = value; } }
            private global::System.Data.DataColumn hot { get { return this.columnField61; } set { this.columnField61 = value; } }
            private global::System.Data.DataColumn hou { get { return this.columnField62; } set { this.columnField62 = value; } }
            private global::System.Data.DataColumn hov { get { return this.columnField63; } set { this.columnField63 = value; } }
            private global::System.Data.DataColumn how { get { return this.columnField64; } set { this.columnField64 = value; } }
            private global::System.Data.DataColumn hox { get { return this.columnField65; } set { this.columnField65 = value; } }
            private global::System.Data.DataColumn hoy { get { return this.columnField66; } set { this.columnField66 = value; } }
            private global::System.Data.DataColumn hoz { get { return this.columnField67; } set { this.columnField67 = value; } }
            private global::System.Data.DataColumn hpa { get { return this.columnField68; } set { this.columnField68 = value; } }
            private global::System.Data.DataColumn hpb { get { return this.columnField69; } set { this.columnField69 = value; } }
            private global::System.Data.DataColumn hpc { get { return this.columnField70; } set { this.columnField70 = value; } }
            private global::System.Data.DataColumn hpd { get { return this.columnField71; } set { this.columnField71 = value; } }
            private global::System.Data.DataColumn hpe { get { return this.columnField72; } set { this.columnField72 = value; } }
            private global::System.Data.DataColumn hpf { get { return this.columnField73; } set { this.columnField73 = value; } }
            private global::System.Data.DataColumn hpg { get { return this.columnField74; } set { this.columnField74 = value; } }
            private global::System.Data.DataColumn hph { get { return this.columnField75; } set { this.columnField75 = value; } }
            private global::System.Data.DataColumn hpi { get { return this.columnField76; } set { this.columnField76 = value; } }
            private global::System.Data.DataColumn hpj { get { return this.columnField77; } set { this.columnField77 = value; } }
            private global::System.Data.DataColumn hpk { get { return this.columnField78; } set { this.columnField78 = value; } }
            private global::System.Data.DataColumn hpl { get { return this.columnField79; } set { this.columnField79 = value; } }
            private global::System.Data.DataColumn hpm { get { return this.columnField80; } set { this.columnField80 = value; } }
            private global::System.Data.DataColumn hpn { get { return this.columnField81; } set { this.columnField81 = value; } }
            private global::System.Data.DataColumn hpo { get { return this.columnField82; } set { this.columnField82 = value; } }
            private global::System.Data.DataColumn hpp { get { return this.columnField83; } set { this.columnField83 = value; } }
            private global::System.Data.DataColumn hpq { get { return this.columnField84; } set { this.columnField84 = value; } }
            private global::System.Data.DataColumn hpr { get { return this.columnField85; } set { this.columnField85 = value; } }
            private global::System.Data.DataColumn hps { get { return this.columnField86; } set { this.columnField86 = value; } }
            private global::System.Data.DataColumn hpt { get { return this.columnField87; } set { this.columnField87 = value; } }
            private global::System.Data.DataColumn hpu { get { return this.columnField88; } set { this.columnField88 = value; } }
            private global::System.Data.DataColumn hpv { get { return this.columnField89; } set { this.columnField89 = value; } }
            private global::System.Data.DataColumn hpw { get { return this.columnField90; } set { this.columnField90 = value; } }
            private global::System.Data.DataColumn hpx { get { return this.columnField91; } set { this.columnField91 = value; } }
            private global::System.Data.DataColumn hpy { get { return this.columnField92; } set { this.columnField92 = value; } }
            private global::System.Data.DataColumn hpz { get { return this.columnField93; } set { this.columnField93 = value; } }
            private global::System.Data.DataColumn hqa { get { return this.columnField94; } set { this.columnField94 = value; } }
            private global::System.Data.DataColumn hqb { get { return this.columnField95; } set { this.columnField95 = value; } }
            private global::System.Data.DataColumn hqc { get { return this.columnField96; } set { this.columnField96 = value; } }
            private global::System.Data.DataColumn hqd { get { return this.columnField97; } set { this.columnField97 = value; } }
            private global::System.Data.DataColumn hqe { get { return this.columnField98; } set { this.columnField98 = value; } }
            private global::System.Data.DataColumn hqf { get { return this.columnField99; } set { this.columnField99 = value; } }
            private global::System.Data.DataColumn hqg { get { return this.columnField100; } set { this.columnField100 = value; } }
            private global::System.Data.DataColumn hqh { get { return this.columnField101; } set { this.columnField101 = value; } }
            private global::System.Data.DataColumn hqi { get { return this.columnField102; } set { this.columnField102 = value; } }
            private global::System.Data.DataColumn hqj { get { return this.columnField103; } set { this.columnField103 = value; } }
            private global::System.Data.DataColumn hqk { get { return this.columnField104; } set { this.columnField104 = value; } }
            private global::System.Data.DataColumn hql { get { return this.columnField105; } set { this.columnField105 = value; } }
            private global::System.Data.DataColumn hqm { get { return this.columnField106; } set { this.columnField106 = value; } }
            private global::System.Data.DataColumn hqn { get { return this.columnField107; } set { this.columnField107 = value; } }
            private global::System.Data.DataColumn hqo { get { return this.columnField108; } set { this.columnField108 = value; } }
            private global::System.Data.DataColumn hqp { get { return this.columnField109; } set { this.columnField109 = value; } }
            private global::System.Data.DataColumn hqq { get { return this.columnField110; } set { this.columnField110 = value; } }
            private global::System.Data.DataColumn hqr { get { return this.columnField111; } set { this.columnField111 = value; } }
            private global::System.Data.DataColumn hqs { get { return this.columnField112; } set { this.columnField112 = value; } }
            private global::System.Data.DataColumn hqt { get { return this.columnField113; } set { this.columnField113 = value; } }
            private global::System.Data.DataColumn hqu { get { return this.columnField114; } set { this.columnField114 = value; } }

            // The columns that the rows and the importers read by their names (the generator names each
            // column property after its column and looks the column up by that name, as InitVars does).
            public global::System.Data.DataColumn ASS_IDColumn { get { return base.Columns["ASS_ID"]; } }
            public global::System.Data.DataColumn BAR_IDColumn { get { return base.Columns["BAR_ID"]; } }
            public global::System.Data.DataColumn COM_IDColumn { get { return base.Columns["COM_ID"]; } }
            public global::System.Data.DataColumn CPY_IDColumn { get { return base.Columns["CPY_ID"]; } }
            public global::System.Data.DataColumn DATCColumn { get { return base.Columns["DATC"]; } }
            public global::System.Data.DataColumn DATMColumn { get { return base.Columns["DATM"]; } }
            public global::System.Data.DataColumn DWG_IDColumn { get { return base.Columns["DWG_ID"]; } }
            public global::System.Data.DataColumn FFR_WS_MMColumn { get { return base.Columns["FFR_WS_MM"]; } }
            public global::System.Data.DataColumn MAT_IDColumn { get { return base.Columns["MAT_ID"]; } }
            public global::System.Data.DataColumn MEF_IDColumn { get { return base.Columns["MEF_ID"]; } }
            public global::System.Data.DataColumn NES_IDColumn { get { return base.Columns["NES_ID"]; } }
            public global::System.Data.DataColumn PCE_IDColumn { get { return base.Columns["PCE_ID"]; } }
            public global::System.Data.DataColumn PRF_IDColumn { get { return base.Columns["PRF_ID"]; } }
            public global::System.Data.DataColumn TRT_IDColumn { get { return base.Columns["TRT_ID"]; } }
            public global::System.Data.DataColumn WS_IDColumn { get { return base.Columns["WS_ID"]; } }
            public global::System.Data.DataColumn bonColumn { get { return base.Columns["bon"]; } }
            public global::System.Data.DataColumn catColumn { get { return base.Columns["cat"]; } }
            public global::System.Data.DataColumn chfColumn { get { return base.Columns["chf"]; } }
            public global::System.Data.DataColumn chuColumn { get { return base.Columns["chu"]; } }
            public global::System.Data.DataColumn cncColumn { get { return base.Columns["cnc"]; } }
            public global::System.Data.DataColumn comColumn { get { return base.Columns["com"]; } }
            public global::System.Data.DataColumn cutColumn { get { return base.Columns["cut"]; } }
            public global::System.Data.DataColumn desColumn { get { return base.Columns["des"]; } }
            public global::System.Data.DataColumn dwgColumn { get { return base.Columns["dwg"]; } }
            public global::System.Data.DataColumn grpColumn { get { return base.Columns["grp"]; } }
            public global::System.Data.DataColumn gruColumn { get { return base.Columns["gru"]; } }
            public global::System.Data.DataColumn lenColumn { get { return base.Columns["len"]; } }
            public global::System.Data.DataColumn marColumn { get { return base.Columns["mar"]; } }
            public global::System.Data.DataColumn matColumn { get { return base.Columns["mat"]; } }
            public global::System.Data.DataColumn mefColumn { get { return base.Columns["mef"]; } }
            public global::System.Data.DataColumn nbpColumn { get { return base.Columns["nbp"]; } }
            public global::System.Data.DataColumn opeColumn { get { return base.Columns["ope"]; } }
            public global::System.Data.DataColumn pdsColumn { get { return base.Columns["pds"]; } }
            public global::System.Data.DataColumn perColumn { get { return base.Columns["per"]; } }
            public global::System.Data.DataColumn pliColumn { get { return base.Columns["pli"]; } }
            public global::System.Data.DataColumn prfColumn { get { return base.Columns["prf"]; } }
            public global::System.Data.DataColumn punColumn { get { return base.Columns["pun"]; } }
            public global::System.Data.DataColumn rcm2Column { get { return base.Columns["rcm2"]; } }
            public global::System.Data.DataColumn rcm3Column { get { return base.Columns["rcm3"]; } }
            public global::System.Data.DataColumn rcm4Column { get { return base.Columns["rcm4"]; } }
            public global::System.Data.DataColumn rcm5Column { get { return base.Columns["rcm5"]; } }
            public global::System.Data.DataColumn rmt1Column { get { return base.Columns["rmt1"]; } }
            public global::System.Data.DataColumn rmt10Column { get { return base.Columns["rmt10"]; } }
            public global::System.Data.DataColumn rmt11Column { get { return base.Columns["rmt11"]; } }
            public global::System.Data.DataColumn rmt12Column { get { return base.Columns["rmt12"]; } }
            public global::System.Data.DataColumn rmt2Column { get { return base.Columns["rmt2"]; } }
            public global::System.Data.DataColumn rmt3Column { get { return base.Columns["rmt3"]; } }
            public global::System.Data.DataColumn rmt4Column { get { return base.Columns["rmt4"]; } }
            public global::System.Data.DataColumn rmt5Column { get { return base.Columns["rmt5"]; } }
            public global::System.Data.DataColumn rmt6Column { get { return base.Columns["rmt6"]; } }
            public global::System.Data.DataColumn rmt7Column { get { return base.Columns["rmt7"]; } }
            public global::System.Data.DataColumn rmt8Column { get { return base.Columns["rmt8"]; } }
            public global::System.Data.DataColumn rmt9Column { get { return base.Columns["rmt9"]; } }
            public global::System.Data.DataColumn rpColumn { get { return base.Columns["rp"]; } }
            public global::System.Data.DataColumn rsColumn { get { return base.Columns["rs"]; } }
            public global::System.Data.DataColumn srfColumn { get { return base.Columns["srf"]; } }
            public global::System.Data.DataColumn thkColumn { get { return base.Columns["thk"]; } }
            public global::System.Data.DataColumn trtColumn { get { return base.Columns["trt"]; } }
            public global::System.Data.DataColumn typColumn { get { return base.Columns["typ"]; } }
            public global::System.Data.DataColumn wdtColumn { get { return base.Columns["wdt"]; } }
        }
    }
}
