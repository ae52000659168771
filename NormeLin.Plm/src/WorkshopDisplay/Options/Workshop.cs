/*
 * Holds workshop display options that carry a filter. Each option's Filter kind (status or
 * project) is kept in step with a FilterParam object of the matching type. Setting Filter creates
 * a fresh filter of the new kind. Setting FilterParam derives Filter from the object's type.
 * Because Filter is not serialized, deserializing FilterParam restores it. Changes inside a
 * filter, including changes to its project or status lists, are forwarded upward as
 * PropertyChanged events named after the property that holds them.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace NormeLin.Plm.WorkshopDisplay.Options
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read the derived option types when they are declared
    /// as this base type.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(WorkshopProject3D))]
    [XmlInclude(typeof(WorkshopBalance))]
    public abstract class WorkshopObjectWithFilter: WorkshopObject
    {
        [XmlIgnore]
        public Enums.WorkshopDisplay Filter
        {
            get => filter;
            set => SetFilter(value, true);
        }

        /// <summary>
        /// The default kind depends on ValvoNia.Base.Param.DrawingStatus: Status when it is true,
        /// otherwise Project.
        /// </summary>
        private Enums.WorkshopDisplay filter = ValvoNia.Base.Param.DrawingStatus ? Enums.WorkshopDisplay.Status : Enums.WorkshopDisplay.Project;

        private WorkshopFilter filterParam;

        public WorkshopFilter FilterParam
        {
            get => filterParam;
            set
            {
                // Unhooking the old filter stops its later changes from being reported as changes
                // of this object.
                if (filterParam != value)
                {
                    if (filterParam != null)
                    {
                        filterParam.PropertyChanged -= FilterParam_PropertyChanged;
                    }
                    filterParam = value;
                    // Any value that is not a WorkshopProjectFilter, null included, sets Filter to
                    // Status. SetFilter is called with false so that it keeps the object just
                    // assigned rather than replacing it with a new one.
                    if (filterParam is WorkshopProjectFilter)
                    {
                        SetFilter(Enums.WorkshopDisplay.Project, false);
                    }
                    else
                    {
                        SetFilter(Enums.WorkshopDisplay.Status, false);
                    }
                    if (filterParam != null)
                    {
                        filterParam.PropertyChanged += FilterParam_PropertyChanged;
                    }
                    OnPropertyChanged("FilterParam");
                }
            }
        }

        private void FilterParam_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("FilterParam");
        }

        public WorkshopObjectWithFilter() : base()
        {
            // The matching filter is created for the default kind. Setting the Status filter
            // leaves Filter at Status, so the second check is false and at most one filter object
            // is built.
            if (FilterParam == null)
            {
                if (Filter == Enums.WorkshopDisplay.Status)
                {
                    FilterParam = new WorkshopStatusFilter();
                }
                if (Filter == Enums.WorkshopDisplay.Project)
                {
                    FilterParam = new WorkshopProjectFilter();
                }
            }
        }

        /// <summary>
        /// Example: Filter is changed from Status to Project. The field is updated first, then a
        /// new WorkshopProjectFilter is assigned. Its setter calls SetFilter(Project, false), which
        /// does nothing because the field already matches. Only after that is "Filter" raised.
        /// </summary>
        private void SetFilter(Enums.WorkshopDisplay filter, bool checkFilterParamAwailable)
        {
            if (this.filter != filter)
            {
                this.filter = filter;
                if (checkFilterParamAwailable)
                {
                    if (Filter == Enums.WorkshopDisplay.Status)
                    {
                        FilterParam = new WorkshopStatusFilter();

                    }
                    if (Filter == Enums.WorkshopDisplay.Project)
                    {
                        FilterParam = new WorkshopProjectFilter();
                    }
                }

                OnPropertyChanged("Filter");
            }
        }

        /// <summary>
        /// Only the runtime type is checked here. Filter and FilterParam are not compared, and the
        /// rest is left to WorkshopObject.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is WorkshopObjectWithFilter))
            {
                return false;
            }

            return base.Equals((WorkshopObject)obj);
        }

        /// <summary>
        /// Uses the base hash, which matches Equals, since neither one uses this class's state.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    [Serializable]
    public class WorkshopProject3D : WorkshopObjectWithFilter
    {
        private bool feedback;

        public bool Feedback
        {
            get => feedback;
            // Raises "Feedback" on every assignment, even when the value is unchanged.
            set
            {
                feedback = value;
                OnPropertyChanged("Feedback");
            }
        }

        /// <summary>
        /// Feedback is not part of equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is WorkshopProject3D))
            {
                return false;
            }

            return base.Equals((WorkshopObjectWithFilter)obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    [Serializable]
    public class WorkshopProjectFilter : WorkshopFilter
    {
        private BindingList<Project> projectList;

        public BindingList<Project> ProjectList
        {
            get { return projectList; }
            // Moves the ListChanged subscription to the new list. This way adding, removing or
            // changing a project is reported as a change of ProjectList.
            set
            {
                if (projectList != value)
                {
                    if (projectList != null)
                    {
                        projectList.ListChanged -= ProjectList_ListChanged;
                    }
                    projectList = value;
                    if (projectList != null)
                    {
                        projectList.ListChanged += ProjectList_ListChanged;
                    }
                    OnPropertyChanged("ProjectList");
                }
            }
        }

        public WorkshopProjectFilter() : base()
        {
            // Starts with an empty list so that the property is not null unless it is set to null.
            ProjectList = new BindingList<Project>();
        }

        private void ProjectList_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnPropertyChanged("ProjectList");
        }
    }

    [Serializable]
    public class WorkshopStatusFilter : WorkshopFilter
    {
        private BindingList<DrawingStatus> list;

        public BindingList<DrawingStatus> List
        {
            get =>list;
            // Works like ProjectList: the ListChanged subscription follows the current list, and
            // every list change is raised as "List".
            set
            {
                if (list != value)
                {
                    if (list != null)
                    {
                        list.ListChanged -= List_ListChanged;
                    }
                    list = value;
                    if (list != null)
                    {
                        list.ListChanged += List_ListChanged;
                    }
                    OnPropertyChanged("List");
                }
            }
        }

        public WorkshopStatusFilter() : base()
        {
            List = new BindingList<DrawingStatus>();
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnPropertyChanged("List");
        }
    }
}
