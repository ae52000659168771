/*
 * Wraps a Drawing for property binding, passing name, description and the three comment fields
 * straight through to the wrapped item, and exposing the owning project's name as ProfileName.
 * When it is populated with a drawing that belongs to a project, it fetches that project's view,
 * subscribes to its PropertyChanged and re-raises each change from this view. Bindings on a
 * drawing view therefore also refresh when its project changes. Clear releases the project view
 * before the base clear runs.
 */
using System.ComponentModel;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class DrawingView : Cam3DItemView<Drawing>
    {
        ProjectView projectView = null;
        public string Name
        {
            get
            {
                return Item.Name;
            }
            set
            {
                Item.Name = value;
            }
        }
        public string Description
        {
            get
            {
                return Item.Description;
            }
            set
            {
                Item.Description = value;
            }
        }

        public string Comment1
        {
            get
            {
                return Item.Comment1;
            }
            set
            {
                Item.Comment1 = value;
            }
        }

        public string Comment2
        {
            get
            {
                return Item.Comment2;
            }
            set
            {
                Item.Comment2 = value;
            }
        }

        public string Comment3
        {
            get
            {
                return Item.Comment3;
            }
            set
            {
                Item.Comment3 = value;
            }
        }
        /// <summary>
        /// Reads and writes the owning project's name; with no project the getter yields null and
        /// the setter drops the value.
        /// </summary>
        public string ProfileName
        {
            get
            {
                if (Item.GetProject() == null) return null;
                return Item.GetProject().Name;
            }
            set
            {
                if (Item.GetProject() != null)
                {
                    Item.GetProject().Name = value;
                }
            }
        }
        /// <summary>
        /// Holds the project view that Populate sets; assigning a view here does not subscribe to
        /// its change events.
        /// </summary>
        public ProjectView Project
        {
            get
            {
                return projectView;
            }
            set
            {
                projectView = value;
            }
        }
        public DrawingView(Drawing item) : base(item) { }
        public DrawingView(DrawingView clone) : base(clone) { }

        /// <summary>
        /// The base population runs first; a drawing without a project leaves projectView as it
        /// was, so no project events are forwarded.
        /// </summary>
        protected override void Populate(Drawing drawing)
        {
            base.Populate(drawing);
            if (drawing != null)
            {
                if (drawing.GetProject() != null)
                {
                    projectView = drawing.GetProject().GetView();
                    projectView.PropertyChanged += ProjectItemPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Disposes and detaches the project view, then nulls it so a second Clear skips this
        /// block, before the base clear runs.
        /// </summary>
        protected override void Clear()
        {
            if (projectView != null)
            {
                projectView.Dispose();
                projectView.PropertyChanged -= ProjectItemPropertyChanged;
                projectView = null;
            }
            base.Clear();
        }

        /// <summary>
        /// Passes the project's property name on unchanged rather than mapping it to ProfileName.
        /// </summary>
        protected virtual void ProjectItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }
        /// <summary>
        /// Builds the copy through the copy constructor, which hands this view to the base class.
        /// </summary>
        public override object Clone()
        {
            return new DrawingView(this);
        }
    }
}
