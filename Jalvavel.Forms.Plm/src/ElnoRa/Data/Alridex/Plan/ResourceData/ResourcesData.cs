using DevComponents.Schedule.Model;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.WorkResource.Resource;
using System.Collections.Generic;
using System.Data;

namespace ElnoRa.Data.Alridex.Plan.ResourceData
{
#if PLANRESOURCEDATA_REPEATED_MEMBERS // repeats the interface of the same name in IResourceData.cs, which also holds ResourceType and ResourceDataList; one copy is built
    public interface IResourcesData
    {
        IResourceDataParam Param { get; set; }

        void AddTasks(CalendarModel calendarModel, System.DateTime startDateTime, System.DateTime endDateTime,
            IResourceDataParam param);
    }
#endif

    public interface IResourcesData<T, U> : IResourcesData where T : IResource where U : IResourceDataParam
    {
        new U Param { get; set; }

        List<T> ResourceDataListType { get; }

        void AddTasks(CalendarModel calendarModel, System.DateTime startDateTime, System.DateTime endDateTime, U param);
    }

    //===========================================
    public abstract class ResourcesData<T, U> : IResourcesData<T, U> where T : IResource where U : IResourceDataParam
    {
        private U _param;

        private ResourceType _resourceType;

        private List<T> _resourceDataList;


        private bool _isLoaded = false;

        public abstract void AddTasks(CalendarModel calendarModel, System.DateTime startDateTime,
            System.DateTime endDateTime, U param);

        public abstract T GetItem(Resource_Row resourceRow, Row row);

        public U Param { get { return _param; } set { _param = value; } }
        public bool IsLoaded { get { return _isLoaded; } }
        public ResourceType ResourceType { get { return _resourceType; } }
        public List<T> ResourceDataListType { get { return _resourceDataList; } }
        /// <summary>
        /// Builds a fresh list on every access, so adding to it does not change the stored
        /// resources; it throws before any load because the stored list is still null.
        /// </summary>
        public List<IResource> ResourceDataList
        {
            get
            {
                var genericResourceDataList = new List<IResource>();
                foreach (var resource in _resourceDataList)
                    genericResourceDataList.Add(resource);
                return genericResourceDataList;
            }
        }

        //-------------------------------------------------------------------------------
        // CONSTRUCTOR
        //-------------------------------------------------------------------------------
        protected ResourcesData(ResourceType resourceType)
        {
            _resourceType = resourceType;
        }

        //EQUIPMENTS
        public void Load(Resource_Table resourceTable)
        {
            var resourceDataList = new List<T>();
            foreach (Resource_Row resourceRow in resourceTable)
            {
                // Only the first child in the relation is used; extra children are ignored and
                // rows without a child are skipped.
                var children = resourceRow.DataRow.GetChildRows("RessourceWS");
                if (children != null && children.Length > 0)
                {
                    // The as-cast drops children that are not Ws_Row rather than throwing.
                    var eqRow = children[0].ToSpRow() as NormeLin.Plm.Ws.Ws_Row;
                    if (eqRow != null)
                    {
                        var resource = GetItem(resourceRow, eqRow);
                        if (resource != null) resourceDataList.Add(resource);
                    }
                }
            }

            Load(resourceDataList);
        }

        //EMPLOYEES
        public void LoadEmp(Resource_Table resourceTable)
        {
            var resourceDataList = new List<T>();
            foreach (Resource_Row resourceRow in resourceTable)
            {
                var children = resourceRow.DataRow.GetChildRows("EmployeeResource");
                if (children != null && children.Length > 0)
                {
                    // Same pattern as Load, but through the EmployeeResource relation.
                    var employeeRow = children[0].ToSpRow() as NormeLin.Base.Employee.Employee_Row;
                    if (employeeRow != null)
                    {
                        var resource = GetItem(resourceRow, employeeRow);
                        if (resource != null) resourceDataList.Add(resource);
                    }
                }
            }

            Load(resourceDataList);
        }

        protected void Load(List<T> resourceDataList)
        {
            // Only the first load is kept; later Load or LoadEmp calls build a list and then
            // discard it, so reloading requires a new instance.
            if (!_isLoaded)
            {
                _resourceDataList = resourceDataList;
                _isLoaded = true;
            }
        }

        //============================
        IResourceDataParam IResourcesData.Param { get { return Param; } set { Param = (U)value; } }
        /// <summary>
        /// The cast to U throws InvalidCastException for a param of another type; a null param
        /// passes through unchanged.
        /// </summary>
        void IResourcesData.AddTasks(CalendarModel calendarModel, System.DateTime startDateTime, System.DateTime endDateTime, IResourceDataParam param) { AddTasks(calendarModel, startDateTime, endDateTime, (U)param); }
    }
}
