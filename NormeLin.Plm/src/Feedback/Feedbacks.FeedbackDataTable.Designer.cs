namespace NormeLin.Plm.Feedback {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Feedbacks : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FeedbackDataTable : global::System.Data.TypedTableBase<FeedbackRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.hml = base.Columns["FeedbackId"];
                this.hmm = base.Columns["SourceId"];
                this.hmn = base.Columns["TargetId"];
                this.hmo = base.Columns["RelationTypeId"];
                this.hmp = base.Columns["EffectivityId"];
                this.hmq = base.Columns["FeedbackType"];
                this.hmr = base.Columns["Timestamp"];
                this.hms = base.Columns["OldNumber"];
                this.hmt = base.Columns["NewNumber"];
                this.hmu = base.Columns["OldVersion"];
                this.hmv = base.Columns["NewVersion"];
                this.hmw = base.Columns["Sequence"];
                this.hmx = base.Columns["OriginId"];
                this.hmy = base.Columns["OriginType"];
                this.hmz = base.Columns["Reference"];
                this.hna = base.Columns["ProcessId"];
                this.hnb = base.Columns["ProcessLabel"];
                this.hnc = base.Columns["ProcessPriority"];
                this.hnd = base.Columns["ProcessTime"];
                this.hne = base.Columns["AvailableId"];
                this.hnf = base.Columns["InventoryAvailable"];
                this.hng = base.Columns["ProductionAvailable"];
                this.hnh = base.Columns["AllotmentResult"];
                this.hni = base.Columns["Assignable"];
                this.hnj = base.Columns["Capacity"];
                this.hnk = base.Columns["StockLocation"];
                this.hnl = base.Columns["Location"];
                this.hnm = base.Columns["Comment"];
                this.hnn = base.Columns["Referral"];
                this.hno = base.Columns["ReferralIndex"];
                this.hnp = base.Columns["Assigned"];
                this.hnq = base.Columns["ReferenceTargetId"];
                this.hnr = base.Columns["ReferenceEffectivityId"];
                this.hns = base.Columns["ExistingReferenceId"];
                this.hnt = base.Columns["ReferenceStationId"];
                this.hnu = base.Columns["ArticleStationId"];
                this.hnv = base.Columns["ArticleNumber"];
                this.hnw = base.Columns["ArticleDenotation"];
                this.hnx = base.Columns["PlanningNumber"];
                this.hny = base.Columns["CustomerNumber"];
                this.hnz = base.Columns["BracketNumber"];
                this.hoa = base.Columns["PPS_StateId"];
                this.hob = base.Columns["PPS_State"];
                this.hoc = base.Columns["PDS_StateId"];
                this.hod = base.Columns["PDS_State"];
                this.hoe = base.Columns["PPS_StatusId"];
                this.hof = base.Columns["PPS_Status"];
                this.hog = base.Columns["PPS_Id"];
                this.hoh = base.Columns["PDS_StatusId"];
                this.hoi = base.Columns["PDS_Status"];
                this.hoj = base.Columns["PDS_Id"];
                this.hok = base.Columns["PPS_State_BackColor"];
                this.hol = base.Columns["PPS_State_ForeColor"];
                this.hom = base.Columns["PDS_State_BackColor"];
                this.hon = base.Columns["PDS_State_ForeColor"];
                this.hoo = base.Columns["PPS_Status_BackColor"];
                this.hop = base.Columns["PPS_Status_ForeColor"];
                this.hoq = base.Columns["PDS_Status_BackColor"];
                this.hor = base.Columns["PDS_Status_ForeColor"];
                this.hos = base.Columns["PlacementIndex"];
                this.hot = base.Columns["SuitableLocation"];
                this.hou = base.Columns["ModeOperation"];
                this.hov = base.Columns["ModeOperationLabel"];
                this.how = base.Columns["ProductionAction"];
                this.hox = base.Columns["InternalIndex"];
                this.hoy = base.Columns["Suspense"];
                this.hoz = base.Columns["Completed"];
                this.hpa = base.Columns["PPSIndex"];
                this.hpb = base.Columns["PPSRecordId"];
                this.hpc = base.Columns["PPSIdentNumber"];
                this.hpd = base.Columns["PPSAuxText"];
                this.hpe = base.Columns["PDSIndex"];
                this.hpf = base.Columns["PDSRecordId"];
                this.hpg = base.Columns["PDSIdentNumber"];
                this.hph = base.Columns["PDSAuxText"];
                this.hpi = base.Columns["PPSFilter"];
                this.hpj = base.Columns["PDSFilter"];
                this.hpk = base.Columns["PPSUserData"];
                this.hpl = base.Columns["PDSUserData"];
                this.hpm = base.Columns["MappedFilename"];
                this.hpn = base.Columns["NestedFilename"];
                this.hpo = base.Columns["ReplacementArticleNumber"];
                this.hpp = base.Columns["ReplacementArticleId"];
                this.hpq = base.Columns["ReplacementArticleStationId"];
                this.hpr = base.Columns["StationDescription"];
                this.hps = base.Columns["Nestbar"];
                this.hpt = base.Columns["NestbarPreview"];
                this.hpu = base.Columns["NestbarNext"];
                this.hpv = base.Columns["PackageCarrier"];
                this.hpw = base.Columns["CarrierPreview"];
                this.hpx = base.Columns["CarrierNext"];
                this.hpy = base.Columns["DeviceToken"];
                this.hpz = base.Columns["Key"];
                this.hqa = base.Columns["Purpose"];
                this.hqb = base.Columns["Intent"];
                this.hqc = base.Columns["BlockingtypeValue"];
                this.hqd = base.Columns["Input"];
                this.hqe = base.Columns["Output"];
                this.hqf = base.Columns["InputLabel"];
                this.hqg = base.Columns["OutputLabel"];
                this.hqh = base.Columns["Owner"];
                this.hqi = base.Columns["OwnerLabel"];
                this.hqj = base.Columns["User"];
                this.hqk = base.Columns["UserLabel"];
                this.hql = base.Columns["ProcessStep"];
                this.hqm = base.Columns["StationMappingId"];
                this.hqn = base.Columns["SuccessorStationMappingId"];
                this.hqo = base.Columns["Successors"];
                this.hqp = base.Columns["Predecessors"];
                this.hqq = base.Columns["PPS_Descriptor"];
                this.hqr = base.Columns["PDS_Descriptor"];
                this.hqs = base.Columns["FeedbackFlag"];
                this.hqt = base.Columns["MountLocation"];
                this.hqu = base.Columns["FabricationMode"];
            }
        }
    }
}
