/*
 * Holds the settings for sending feedback to Fabtrol: a target folder, login values, a drawing
 * sequence mode, a data-checking flag and a list that maps local workstation ids to Fabtrol
 * workstation and employee ids. Lookups scan that list in order, and the first matching entry
 * decides the result. Id fields treat -1, or any value of zero or less, as unset. The object-typed
 * wrappers turn unset into DBNull and back, and they are marked XmlIgnore so that only the plain
 * ints are serialized.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using System.Xml.Serialization;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Feedback.Fabtrol
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        /// <summary>
        /// It has only a getter, so XmlSerializer does not write it, and it stays 1.
        /// </summary>
        private int sendFeedbackTypeId = 1;
        public int SendFeedbackTypeId { get { return sendFeedbackTypeId; } }
        private string fabTrolFolder = @"\\localhost\";
        public string FabTrolFolder { get { return fabTrolFolder; } set { fabTrolFolder = value; }}
        private string fabTrolUserName = "";
        public string FabTrolUserName { get { return fabTrolUserName; } set { fabTrolUserName = value; } }
        private string fabTrolPassword = "";
        public string FabTrolPassword { get { return fabTrolPassword; } set { fabTrolPassword = value; } }
        /// <summary>
        /// It starts as an empty list, but the setter accepts null, so both lookups check for null
        /// first.
        /// </summary>
        private SortableBindingList<WorkstationBinding> workstationBindingList = new SortableBindingList<WorkstationBinding>();
        public SortableBindingList<WorkstationBinding> WorkstationBindingList { get { return workstationBindingList; } set { workstationBindingList = value; } }
        private int fabtrolEmployeeId = -1;
        /// <summary>
        ///  is the fabtrl employee id if we need one...
        /// </summary>
        public int FabtrolEmployeeId { get { return fabtrolEmployeeId; } set { fabtrolEmployeeId = value; } }
        /// <summary>
        /// A value of 0 or less reads as DBNull. Writing null or DBNull stores -1, and anything
        /// else goes through ToInt32 with -1 as the fallback. For example, storing 0 and reading it
        /// back gives DBNull.
        /// </summary>
        [XmlIgnore]
        public object FabtrolEmployeeIdObj { get { return fabtrolEmployeeId <= 0 ? DBNull.Value : (object)fabtrolEmployeeId; } set { if (value.IsNullOrDbNull()) { fabtrolEmployeeId = -1; } else { fabtrolEmployeeId = value.ToInt32(-1); } } }

        private DrawingSequence drawingIsSequence = DrawingSequence.Description;
        /// <summary>
        /// is int to store/serialize  it !
        /// </summary>
        public int DrawingIsSequenceInt { get { return (int)drawingIsSequence; } set { drawingIsSequence = (DrawingSequence)value; } }

        /// <summary>
        ///  this is for by object flags not saved or serialized...
        /// </summary>
        [XmlIgnore]
        public DrawingSequence DrawingIsSequence { get { return drawingIsSequence; } set { drawingIsSequence = value; } }

        private bool dataChecking = true;
        public bool DataChecking { get { return dataChecking; } set { dataChecking = value; } }

        /// <summary>
        ///  looks for any instance where wsId is in the workstationBindingList
        /// </summary>
        /// <param name="wsId"></param>
        /// <returns></returns>
        public int GetFabtrolWorkstation(int wsId)
        {
            if (workstationBindingList != null)
            {
                // The first binding whose WorkstationId matches returns at once, even if its
                // Fabtrol id is -1. With the entry {5 → 12}, passing 5 gives 12 and passing 7
                // gives -1.
                foreach (WorkstationBinding wsb in workstationBindingList)
                {
                    if (wsb.WorkstationId == wsId)
                    {
                        return wsb.FabtrolWrokstationId;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// looks for any instance where wsId is in the workstationBindingList and FabTrol Worker not null or default(-1)
        /// </summary>
        /// <param name="wsId"></param>
        /// <param name="defaultId"></param>
        /// <returns></returns>
        public int GetFabtrolEmployee(int wsId, int defaultId)
        {
            if (workstationBindingList != null)
            {
                foreach (WorkstationBinding wsb in workstationBindingList)
                {
                    if (wsb.WorkstationId == wsId)
                    {
                        // A match whose employee id is 0 or less does not end the scan. A later
                        // binding for the same workstation can still supply an id. For example,
                        // with {5, emp -1} and then {5, emp 9}, passing 5 gives 9.
                        if (wsb.FabtrolEmployeesId > 0)
                        {
                            return wsb.FabtrolEmployeesId;
                        }
                        
                    }
                }
            }
            // This is reached when the list is null, when there is no match, or when no matching
            // entry has a positive employee id.
            return defaultId;
        }
    }

    [Serializable]
    [System.Diagnostics.DebuggerDisplay("WorkstationId={this.WorkstationId}, FabtrolWrokstationId={this.FabtrolWrokstationId}, FabtrolEmployeesId = {this.FabtrolEmployeesId}")]
    public class WorkstationBinding
    {
        /// <summary>
        /// All three ids start at -1, so a new binding reads as DBNull through its Obj wrappers.
        /// </summary>
        private int workstationId = -1;
        public int WorkstationId { get { return workstationId; } set { workstationId = value; } }
        private int fabtrolWrokstationId = -1;
        public int FabtrolWrokstationId { get { return fabtrolWrokstationId; } set { fabtrolWrokstationId = value; } }
        private int fabtrolEmployeesId = -1;
        public int FabtrolEmployeesId { get { return fabtrolEmployeesId; } set { fabtrolEmployeesId = value; } }

        /// <summary>
        /// This uses the same DBNull mapping as FabtrolEmployeeIdObj: values of 0 or less read as
        /// DBNull, and null or DBNull writes -1.
        /// </summary>
        [XmlIgnore]
        public object WorkstationIdObj { get { return workstationId <= 0 ? DBNull.Value : (object)workstationId; } set { if (value.IsNullOrDbNull()) { workstationId = -1; } else { workstationId = value.ToInt32(-1); } } }
        [XmlIgnore]
        public object FabtrolWrokstationIdObj { get { return fabtrolWrokstationId <= 0 ? DBNull.Value : (object)fabtrolWrokstationId; } set { if (value.IsNullOrDbNull()) { fabtrolWrokstationId = -1; } else { fabtrolWrokstationId = value.ToInt32(-1); } } }
        [XmlIgnore]
        public object FabtrolEmployeesIdObj { get { return fabtrolEmployeesId <= 0 ? DBNull.Value : (object)fabtrolEmployeesId; } set { if (value.IsNullOrDbNull()) { fabtrolEmployeesId = -1; } else { fabtrolEmployeesId = value.ToInt32(-1); } } }
    }
}
