/*
 * Keeps a task's set of resource ids as a bindable list and mirrors it into the task row. After
 * every list change, the row's EXCL_RSC column is rewritten as the ids joined by semicolons. For
 * display, the ids are resolved to resource names through the resource table attached to the
 * task's table.
 */
using NormeLin.Plm.WorkResource.Resource;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace NormeLin.Plm.Plan.Task
{
    public class IncludedResources : BindingList<Int32>
    {
        #region variable(s)
        Task_Row _taskRow;
        #endregion
        #region Constructeur(s)
        public IncludedResources(Task_Row taskRow)
        {
            _taskRow = taskRow;
            RaiseListChangedEvents = true;
        }

        #endregion
        /// <summary>
        /// Joins the display names with commas, one entry per id. An id with no matching resource,
        /// or with no resource table available, shows a placeholder with the id number instead, and
        /// an empty list gives an empty string.
        /// </summary>
        public override string ToString()
        {
            if (Count > 0)
            {
                string sResources = "";
                string Sep = "";
                foreach (Int32 iRscId in this)
                {                  
                        Resource_Row dr = null;
                        Task_Table plmTaskTbl = _taskRow.Table as Task_Table;
                        if(plmTaskTbl != null && plmTaskTbl.RscTable != null)
                        {
                        dr = plmTaskTbl.RscTable.FindPrimaryKey(iRscId) as Resource_Row;
                    }

                        if (dr != null)
                        {
                            sResources += Sep + dr.RSC_NAM.ToString();
                            Sep = ",";
                        }
                        else
                        {
                            sResources += Sep + "NormeLin.Plm.#" + iRscId + " inconnue";
                            Sep = ",";
                        }

                }
                return sResources;
            }
            else
                return "";

        }

        /// <summary>
        /// The base call raises ListChanged first, so listeners run before EXCL_RSC is updated.
        /// Each add or remove rewrites the column, so loading n ids writes it n times.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            base.OnListChanged(e);
            _taskRow.EXCL_RSC = ToStorageString();
        }
        /// <summary>
        /// Joins the ids with semicolons, not commas; ids 3 and 7 give "3;7", and an empty list
        /// gives "".
        /// </summary>
        private string ToStorageString()
        {
            string sResources = "";
            string Sep = "";
            foreach (Int32 iRscId in this)
            {
                sResources += Sep + iRscId.ToString();
                Sep = ";";
            }
            return sResources;
        }
    }
}
