namespace Jalvavel.Interfaces.SollaVio.API.Resp {

    ///<remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresProjectSchedule_ProjectScheduleTask {
        
        private string _scheduleTaskIDField;
        
        private string _scheduleBaselineIDField;
        
        private string _parentScheduleTaskIDField;
        
        private string _scheduleBreakdownElementIDField;
        
        private string _taskIDField;
        
        private string _levelField;
        
        private string _priorityField;
        
        private string _descriptionField;
        
        private fsresProjectSchedule_ProjectScheduleTaskTaskType _taskTypeField;
        
        private fsresProjectSchedule_ProjectScheduleTaskStatusAggregate _statusAggregateField;
        
        private System.Nullable<fsresProjectSchedule_ProjectScheduleTaskStatusLink> _statusLinkField;
        
        private System.Nullable<decimal> _originalEstimateField;
        
        private System.Nullable<bool> _originalEstimateOverriddenField;
        
        private System.Nullable<decimal> _unreleasedHoursField;
        
        private System.Nullable<decimal> _plannedHoursField;
        
        private System.Nullable<decimal> _plannedHoursAdjustmentField;
        
        private System.Nullable<decimal> _percentReleasedField;
        
        private System.Nullable<bool> _percentReleasedOverriddenField;
        
        private string _baselineQuantityField;
        
        private fsDecimalWithUOM _baselineWeightField;
        
        private System.Nullable<System.DateTime> _baselineStartDateField;
        
        private System.Nullable<System.DateTime> _baselineEndDateField;
        
        private string _baselineDurationField;
        
        private System.Nullable<decimal> _baselinePlannedHoursField;
        
        private string _actualQuantityField;
        
        private fsDecimalWithUOM _actualWeightField;
        
        private System.DateTime _actualStartDateField;
        
        private System.DateTime _actualEndDateField;
        
        private string _actualDurationField;
        
        private decimal _actualHoursField;
        
        private decimal _actualRegularHoursField;
        
        private decimal _actualOvertimeHoursField;
        
        private string _assignedToUserField;
        
        private decimal _percentCompletedField;
        
        private string _predecessorSlackField;
        
        private string _successorSlackField;

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ScheduleTaskID {
            get {
                return this._scheduleTaskIDField;
            }
            set {
                this._scheduleTaskIDField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ScheduleBaselineID {
            get {
                return this._scheduleBaselineIDField;
            }
            set {
                this._scheduleBaselineIDField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ParentScheduleTaskID {
            get {
                return this._parentScheduleTaskIDField;
            }
            set {
                this._parentScheduleTaskIDField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ScheduleBreakdownElementID {
            get {
                return this._scheduleBreakdownElementIDField;
            }
            set {
                this._scheduleBreakdownElementIDField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TaskID {
            get {
                return this._taskIDField;
            }
            set {
                this._taskIDField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Level {
            get {
                return this._levelField;
            }
            set {
                this._levelField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Priority {
            get {
                return this._priorityField;
            }
            set {
                this._priorityField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Description {
            get {
                return this._descriptionField;
            }
            set {
                this._descriptionField = value;
            }
        }

        ///<remarks/>
        public fsresProjectSchedule_ProjectScheduleTaskTaskType TaskType {
            get {
                return this._taskTypeField;
            }
            set {
                this._taskTypeField = value;
            }
        }

        ///<remarks/>
        public fsresProjectSchedule_ProjectScheduleTaskStatusAggregate StatusAggregate {
            get {
                return this._statusAggregateField;
            }
            set {
                this._statusAggregateField = value;
            }
        }

        ///<remarks/>
        public fsresProjectSchedule_ProjectScheduleTaskStatusLink StatusLink {
            get {
                if ((this._statusLinkField.HasValue == true)) {
                    return this._statusLinkField.Value;
                }
                else {
                    return fsresProjectSchedule_ProjectScheduleTaskStatusLink.DrawingsApproved;
                }
            }
            set {
                this._statusLinkField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusLinkSpecified {
            get {
                return this._statusLinkField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._statusLinkField = default(System.Nullable<fsresProjectSchedule_ProjectScheduleTaskStatusLink>);
                }
            }
        }

        ///<remarks/>
        public decimal OriginalEstimate {
            get {
                if ((this._originalEstimateField.HasValue == true)) {
                    return this._originalEstimateField.Value;
                }
                else {
                    return decimal.Zero;
                }
            }
            set {
                this._originalEstimateField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginalEstimateSpecified {
            get {
                return this._originalEstimateField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._originalEstimateField = default(System.Nullable<decimal>);
                }
            }
        }

        ///<remarks/>
        public bool OriginalEstimateOverridden {
            get {
                if ((this._originalEstimateOverriddenField.HasValue == true)) {
                    return this._originalEstimateOverriddenField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this._originalEstimateOverriddenField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginalEstimateOverriddenSpecified {
            get {
                return this._originalEstimateOverriddenField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._originalEstimateOverriddenField = default(System.Nullable<bool>);
                }
            }
        }

        ///<remarks/>
        public decimal UnreleasedHours {
            get {
                if ((this._unreleasedHoursField.HasValue == true)) {
                    return this._unreleasedHoursField.Value;
                }
                else {
                    return decimal.Zero;
                }
            }
            set {
                this._unreleasedHoursField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnreleasedHoursSpecified {
            get {
                return this._unreleasedHoursField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._unreleasedHoursField = default(System.Nullable<decimal>);
                }
            }
        }

        ///<remarks/>
        public decimal PlannedHours {
            get {
                if ((this._plannedHoursField.HasValue == true)) {
                    return this._plannedHoursField.Value;
                }
                else {
                    return decimal.Zero;
                }
            }
            set {
                this._plannedHoursField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PlannedHoursSpecified {
            get {
                return this._plannedHoursField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._plannedHoursField = default(System.Nullable<decimal>);
                }
            }
        }

        ///<remarks/>
        public decimal PlannedHoursAdjustment {
            get {
                if ((this._plannedHoursAdjustmentField.HasValue == true)) {
                    return this._plannedHoursAdjustmentField.Value;
                }
                else {
                    return decimal.Zero;
                }
            }
            set {
                this._plannedHoursAdjustmentField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PlannedHoursAdjustmentSpecified {
            get {
                return this._plannedHoursAdjustmentField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._plannedHoursAdjustmentField = default(System.Nullable<decimal>);
                }
            }
        }

        ///<remarks/>
        public decimal PercentReleased {
            get {
                if ((this._percentReleasedField.HasValue == true)) {
                    return this._percentReleasedField.Value;
                }
                else {
                    return decimal.Zero;
                }
            }
            set {
                this._percentReleasedField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentReleasedSpecified {
            get {
                return this._percentReleasedField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._percentReleasedField = default(System.Nullable<decimal>);
                }
            }
        }

        ///<remarks/>
        public bool PercentReleasedOverridden {
            get {
                if ((this._percentReleasedOverriddenField.HasValue == true)) {
                    return this._percentReleasedOverriddenField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this._percentReleasedOverriddenField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentReleasedOverriddenSpecified {
            get {
                return this._percentReleasedOverriddenField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._percentReleasedOverriddenField = default(System.Nullable<bool>);
                }
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string BaselineQuantity {
            get {
                return this._baselineQuantityField;
            }
            set {
                this._baselineQuantityField = value;
            }
        }

        ///<remarks/>
        public fsDecimalWithUOM BaselineWeight {
            get {
                return this._baselineWeightField;
            }
            set {
                this._baselineWeightField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime BaselineStartDate {
            get {
                if ((this._baselineStartDateField.HasValue == true)) {
                    return this._baselineStartDateField.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this._baselineStartDateField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaselineStartDateSpecified {
            get {
                return this._baselineStartDateField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._baselineStartDateField = default(System.Nullable<System.DateTime>);
                }
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime BaselineEndDate {
            get {
                if ((this._baselineEndDateField.HasValue == true)) {
                    return this._baselineEndDateField.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this._baselineEndDateField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaselineEndDateSpecified {
            get {
                return this._baselineEndDateField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._baselineEndDateField = default(System.Nullable<System.DateTime>);
                }
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string BaselineDuration {
            get {
                return this._baselineDurationField;
            }
            set {
                this._baselineDurationField = value;
            }
        }

        ///<remarks/>
        public decimal BaselinePlannedHours {
            get {
                if ((this._baselinePlannedHoursField.HasValue == true)) {
                    return this._baselinePlannedHoursField.Value;
                }
                else {
                    return decimal.Zero;
                }
            }
            set {
                this._baselinePlannedHoursField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaselinePlannedHoursSpecified {
            get {
                return this._baselinePlannedHoursField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._baselinePlannedHoursField = default(System.Nullable<decimal>);
                }
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ActualQuantity {
            get {
                return this._actualQuantityField;
            }
            set {
                this._actualQuantityField = value;
            }
        }

        ///<remarks/>
        public fsDecimalWithUOM ActualWeight {
            get {
                return this._actualWeightField;
            }
            set {
                this._actualWeightField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ActualStartDate {
            get {
                return this._actualStartDateField;
            }
            set {
                this._actualStartDateField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ActualEndDate {
            get {
                return this._actualEndDateField;
            }
            set {
                this._actualEndDateField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ActualDuration {
            get {
                return this._actualDurationField;
            }
            set {
                this._actualDurationField = value;
            }
        }

        ///<remarks/>
        public decimal ActualHours {
            get {
                return this._actualHoursField;
            }
            set {
                this._actualHoursField = value;
            }
        }

        ///<remarks/>
        public decimal ActualRegularHours {
            get {
                return this._actualRegularHoursField;
            }
            set {
                this._actualRegularHoursField = value;
            }
        }

        ///<remarks/>
        public decimal ActualOvertimeHours {
            get {
                return this._actualOvertimeHoursField;
            }
            set {
                this._actualOvertimeHoursField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string AssignedToUser {
            get {
                return this._assignedToUserField;
            }
            set {
                this._assignedToUserField = value;
            }
        }

        ///<remarks/>
        public decimal PercentCompleted {
            get {
                return this._percentCompletedField;
            }
            set {
                this._percentCompletedField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string PredecessorSlack {
            get {
                return this._predecessorSlackField;
            }
            set {
                this._predecessorSlackField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string SuccessorSlack {
            get {
                return this._successorSlackField;
            }
            set {
                this._successorSlackField = value;
            }
        }
    }

    ///<remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresProjectSchedule_ProjectScheduleBreakdownElement {
        
        private string _scheduleBreakdownElementIDField;
        
        private string _scheduleBaselineIDField;
        
        private string _parentScheduleBreakdownElementIDField;
        
        private string _levelField;
        
        private string _priorityField;
        
        private fsresProjectSchedule_ProjectScheduleBreakdownElementBreakdownField _breakdownFieldField;
        
        private string _breakdownValueField;
        
        private string _descriptionField;
        
        private string _baselineQuantityField;
        
        private string _baselineAssemblyQuantityField;
        
        private fsDecimalWithUOM _baselineWeightField;
        
        private string _actualQuantityField;
        
        private string _actualAssemblyQuantityField;
        
        private fsDecimalWithUOM _actualWeightField;
        
        private string _linkScheduleBreakdownElementIDField;
        
        private System.Nullable<bool> _linkToPreviousField;
        
        private System.Nullable<fsresProjectSchedule_ProjectScheduleBreakdownElementLinkPosition> _linkPositionField;
        
        private string _linkMinimumIntervalField;
        
        private string _linkMaximumIntervalField;

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ScheduleBreakdownElementID {
            get {
                return this._scheduleBreakdownElementIDField;
            }
            set {
                this._scheduleBreakdownElementIDField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ScheduleBaselineID {
            get {
                return this._scheduleBaselineIDField;
            }
            set {
                this._scheduleBaselineIDField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ParentScheduleBreakdownElementID {
            get {
                return this._parentScheduleBreakdownElementIDField;
            }
            set {
                this._parentScheduleBreakdownElementIDField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Level {
            get {
                return this._levelField;
            }
            set {
                this._levelField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Priority {
            get {
                return this._priorityField;
            }
            set {
                this._priorityField = value;
            }
        }

        ///<remarks/>
        public fsresProjectSchedule_ProjectScheduleBreakdownElementBreakdownField BreakdownField {
            get {
                return this._breakdownFieldField;
            }
            set {
                this._breakdownFieldField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string BreakdownValue {
            get {
                return this._breakdownValueField;
            }
            set {
                this._breakdownValueField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Description {
            get {
                return this._descriptionField;
            }
            set {
                this._descriptionField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string BaselineQuantity {
            get {
                return this._baselineQuantityField;
            }
            set {
                this._baselineQuantityField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string BaselineAssemblyQuantity {
            get {
                return this._baselineAssemblyQuantityField;
            }
            set {
                this._baselineAssemblyQuantityField = value;
            }
        }

        ///<remarks/>
        public fsDecimalWithUOM BaselineWeight {
            get {
                return this._baselineWeightField;
            }
            set {
                this._baselineWeightField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ActualQuantity {
            get {
                return this._actualQuantityField;
            }
            set {
                this._actualQuantityField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ActualAssemblyQuantity {
            get {
                return this._actualAssemblyQuantityField;
            }
            set {
                this._actualAssemblyQuantityField = value;
            }
        }

        ///<remarks/>
        public fsDecimalWithUOM ActualWeight {
            get {
                return this._actualWeightField;
            }
            set {
                this._actualWeightField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string LinkScheduleBreakdownElementID {
            get {
                return this._linkScheduleBreakdownElementIDField;
            }
            set {
                this._linkScheduleBreakdownElementIDField = value;
            }
        }

        ///<remarks/>
        public bool LinkToPrevious {
            get {
                if ((this._linkToPreviousField.HasValue == true)) {
                    return this._linkToPreviousField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this._linkToPreviousField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LinkToPreviousSpecified {
            get {
                return this._linkToPreviousField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._linkToPreviousField = default(System.Nullable<bool>);
                }
            }
        }

        ///<remarks/>
        public fsresProjectSchedule_ProjectScheduleBreakdownElementLinkPosition LinkPosition {
            get {
                if ((this._linkPositionField.HasValue == true)) {
                    return this._linkPositionField.Value;
                }
                else {
                    return fsresProjectSchedule_ProjectScheduleBreakdownElementLinkPosition.SS;
                }
            }
            set {
                this._linkPositionField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LinkPositionSpecified {
            get {
                return this._linkPositionField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._linkPositionField = default(System.Nullable<fsresProjectSchedule_ProjectScheduleBreakdownElementLinkPosition>);
                }
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string LinkMinimumInterval {
            get {
                return this._linkMinimumIntervalField;
            }
            set {
                this._linkMinimumIntervalField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string LinkMaximumInterval {
            get {
                return this._linkMaximumIntervalField;
            }
            set {
                this._linkMaximumIntervalField = value;
            }
        }
    }

    ///<remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresProjectSchedule_ProjectScheduleSnapshot {
        
        private string _scheduleSnapshotIDField;
        
        private string _scheduleBaselineIDField;
        
        private string _descriptionField;
        
        private System.DateTime _snapshotDateTimeField;
        
        private string _userField;
        
        private string _transactionField;
        
        private bool _isSavepointField;

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ScheduleSnapshotID {
            get {
                return this._scheduleSnapshotIDField;
            }
            set {
                this._scheduleSnapshotIDField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ScheduleBaselineID {
            get {
                return this._scheduleBaselineIDField;
            }
            set {
                this._scheduleBaselineIDField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Description {
            get {
                return this._descriptionField;
            }
            set {
                this._descriptionField = value;
            }
        }

        ///<remarks/>
        public System.DateTime SnapshotDateTime {
            get {
                return this._snapshotDateTimeField;
            }
            set {
                this._snapshotDateTimeField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string User {
            get {
                return this._userField;
            }
            set {
                this._userField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Transaction {
            get {
                return this._transactionField;
            }
            set {
                this._transactionField = value;
            }
        }

        ///<remarks/>
        public bool IsSavepoint {
            get {
                return this._isSavepointField;
            }
            set {
                this._isSavepointField = value;
            }
        }
    }

    ///<remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresProjectSchedule_ProjectScheduleBaselinePlan {
        
        private string _scheduleBaselineIDField;
        
        private string _descriptionField;
        
        private System.DateTime _baselineDateTimeField;
        
        private System.Nullable<System.DateTime> _baselineSetDateTimeField;
        
        private System.Nullable<System.DateTime> _lastStatusUpdateField;
        
        private bool _isCurrentField;
        
        private string _scheduleCalendarField;
        
        private System.Nullable<fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField1> _breakdownField1Field;
        
        private System.Nullable<fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField2> _breakdownField2Field;
        
        private System.Nullable<fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField3> _breakdownField3Field;
        
        private System.Nullable<fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField4> _breakdownField4Field;
        
        private System.Nullable<fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField5> _breakdownField5Field;
        
        private string _baselineQuantityField;
        
        private string _baselineAssemblyQuantityField;
        
        private fsDecimalWithUOM _baselineWeightField;
        
        private string _actualQuantityField;
        
        private string _actualAssemblyQuantityField;
        
        private fsDecimalWithUOM _actualWeightField;

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ScheduleBaselineID {
            get {
                return this._scheduleBaselineIDField;
            }
            set {
                this._scheduleBaselineIDField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Description {
            get {
                return this._descriptionField;
            }
            set {
                this._descriptionField = value;
            }
        }

        ///<remarks/>
        public System.DateTime BaselineDateTime {
            get {
                return this._baselineDateTimeField;
            }
            set {
                this._baselineDateTimeField = value;
            }
        }

        ///<remarks/>
        public System.DateTime BaselineSetDateTime {
            get {
                if ((this._baselineSetDateTimeField.HasValue == true)) {
                    return this._baselineSetDateTimeField.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this._baselineSetDateTimeField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaselineSetDateTimeSpecified {
            get {
                return this._baselineSetDateTimeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._baselineSetDateTimeField = default(System.Nullable<System.DateTime>);
                }
            }
        }

        ///<remarks/>
        public System.DateTime LastStatusUpdate {
            get {
                if ((this._lastStatusUpdateField.HasValue == true)) {
                    return this._lastStatusUpdateField.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this._lastStatusUpdateField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastStatusUpdateSpecified {
            get {
                return this._lastStatusUpdateField.HasValue;
            }
            set {
                if ((value == false)) {
                    this._lastStatusUpdateField = default(System.Nullable<System.DateTime>);
                }
            }
        }

        ///<remarks/>
        public bool IsCurrent {
            get {
                return this._isCurrentField;
            }
            set {
                this._isCurrentField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ScheduleCalendar {
            get {
                return this._scheduleCalendarField;
            }
            set {
                this._scheduleCalendarField = value;
            }
        }

        ///<remarks/>
        public fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField1 BreakdownField1 {
            get {
                if ((this._breakdownField1Field.HasValue == true)) {
                    return this._breakdownField1Field.Value;
                }
                else {
                    return fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField1.Sequence;
                }
            }
            set {
                this._breakdownField1Field = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreakdownField1Specified {
            get {
                return this._breakdownField1Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this._breakdownField1Field = default(System.Nullable<fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField1>);
                }
            }
        }

        ///<remarks/>
        public fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField2 BreakdownField2 {
            get {
                if ((this._breakdownField2Field.HasValue == true)) {
                    return this._breakdownField2Field.Value;
                }
                else {
                    return fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField2.Sequence;
                }
            }
            set {
                this._breakdownField2Field = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreakdownField2Specified {
            get {
                return this._breakdownField2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this._breakdownField2Field = default(System.Nullable<fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField2>);
                }
            }
        }

        ///<remarks/>
        public fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField3 BreakdownField3 {
            get {
                if ((this._breakdownField3Field.HasValue == true)) {
                    return this._breakdownField3Field.Value;
                }
                else {
                    return fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField3.Sequence;
                }
            }
            set {
                this._breakdownField3Field = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreakdownField3Specified {
            get {
                return this._breakdownField3Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this._breakdownField3Field = default(System.Nullable<fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField3>);
                }
            }
        }

        ///<remarks/>
        public fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField4 BreakdownField4 {
            get {
                if ((this._breakdownField4Field.HasValue == true)) {
                    return this._breakdownField4Field.Value;
                }
                else {
                    return fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField4.Sequence;
                }
            }
            set {
                this._breakdownField4Field = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreakdownField4Specified {
            get {
                return this._breakdownField4Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this._breakdownField4Field = default(System.Nullable<fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField4>);
                }
            }
        }

        ///<remarks/>
        public fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField5 BreakdownField5 {
            get {
                if ((this._breakdownField5Field.HasValue == true)) {
                    return this._breakdownField5Field.Value;
                }
                else {
                    return fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField5.Sequence;
                }
            }
            set {
                this._breakdownField5Field = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreakdownField5Specified {
            get {
                return this._breakdownField5Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this._breakdownField5Field = default(System.Nullable<fsresProjectSchedule_ProjectScheduleBaselinePlanBreakdownField5>);
                }
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string BaselineQuantity {
            get {
                return this._baselineQuantityField;
            }
            set {
                this._baselineQuantityField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string BaselineAssemblyQuantity {
            get {
                return this._baselineAssemblyQuantityField;
            }
            set {
                this._baselineAssemblyQuantityField = value;
            }
        }

        ///<remarks/>
        public fsDecimalWithUOM BaselineWeight {
            get {
                return this._baselineWeightField;
            }
            set {
                this._baselineWeightField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ActualQuantity {
            get {
                return this._actualQuantityField;
            }
            set {
                this._actualQuantityField = value;
            }
        }

        ///<remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ActualAssemblyQuantity {
            get {
                return this._actualAssemblyQuantityField;
            }
            set {
                this._actualAssemblyQuantityField = value;
            }
        }

        ///<remarks/>
        public fsDecimalWithUOM ActualWeight {
            get {
                return this._actualWeightField;
            }
            set {
                this._actualWeightField = value;
            }
        }
    }
}
