namespace Jalvavel.Interfaces.SollaVio.API.Resp
{
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsresProjectSchedule_ProjectScheduleTaskLink
    {
        
        private string _scheduleTaskLinkID;
        
        private string _scheduleBaselineID;
        
        private string _fromScheduleTaskID;
        
        private string _toScheduleTaskID;
        
        private fsresProjectSchedule_ProjectScheduleTaskLinkLinkPosition _linkPosition;
        
        private string _minimumInterval;
        
        private string _maximumInterval;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ScheduleTaskLinkID
        {
            get
            {
                return this._scheduleTaskLinkID;
            }
            set
            {
                this._scheduleTaskLinkID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ScheduleBaselineID
        {
            get
            {
                return this._scheduleBaselineID;
            }
            set
            {
                this._scheduleBaselineID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string FromScheduleTaskID
        {
            get
            {
                return this._fromScheduleTaskID;
            }
            set
            {
                this._fromScheduleTaskID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ToScheduleTaskID
        {
            get
            {
                return this._toScheduleTaskID;
            }
            set
            {
                this._toScheduleTaskID = value;
            }
        }
        
        /// <remarks/>
        public fsresProjectSchedule_ProjectScheduleTaskLinkLinkPosition LinkPosition
        {
            get
            {
                return this._linkPosition;
            }
            set
            {
                this._linkPosition = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string MinimumInterval
        {
            get
            {
                return this._minimumInterval;
            }
            set
            {
                this._minimumInterval = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string MaximumInterval
        {
            get
            {
                return this._maximumInterval;
            }
            set
            {
                this._maximumInterval = value;
            }
        }
    }
}
