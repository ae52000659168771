/*
 * Presents a PartStructure for data binding by flattening the names and quantities of its linked
 * assembly, drawing and project into properties whose setters write through only when the linked
 * objects exist. Populate creates a child view for each link that is present and subscribes to its
 * PropertyChanged, so an edit in a child is raised again from this view together with the child's
 * tag. Clear reverses that setup for each child before handing over to the base class.
 */
using System.ComponentModel;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class PartStructureView : Cam3DItemView<PartStructure>
    {
        public PartStructureView(PartStructure item) : base(item) { }
        public PartStructureView(PartStructureView clone) : base(clone) { }

        //--------------------------------------------------------------
        public string AssemblyName { get { return Item.GetAssembly()?.Name; } set { if (Item.GetAssembly() != null) Item.GetAssembly().Name = value; } }
        /// <summary>
        /// Reads 0 when no PartAssembly link exists; the setter also needs an assembly behind the
        /// link, otherwise the value is silently dropped.
        /// </summary>
        public int PartAssemblyQuantity { get { return Item.PartAssembly?.Quantity ?? 0; } set { if (Item.PartAssembly != null && Item.GetAssembly() != null) Item.PartAssembly.Quantity = value; } }

        //-----------------------------------------%---------------------
        public string DrawingName { get { return Item.GetDrawing()?.Name; } set { if (Item.AssemblyDrawing != null && Item.GetDrawing() != null) Item.AssemblyDrawing.GetDrawing().Name = value; } }
        public int AssemblyDrawingQuantity { get { return Item.AssemblyDrawing?.Quantity ?? 0; } set { if (Item.AssemblyDrawing != null && Item.GetDrawing() != null) Item.AssemblyDrawing.Quantity = value; } }

        //-----------------------------------------%---------------------
        public string ProjectName { get { return Item.GetProject()?.Name; } set { if (Item.GetProject() != null) Item.GetProject().Name = value; } }
        /// <summary>
        /// Drawing, Assembly and Project stay null until Populate finds the matching link, and
        /// Clear sets them back to null.
        /// </summary>
        public ProjectView Project { get; set; } = null;

        //--------------------------------------------------------------
        public DrawingView Drawing { get; set; } = null;
        public AssemblyView Assembly { get; set; } = null;

        //--------------------------------------------------------------
        public override object Clone()
        {
            return new PartStructureView(this);
        }

        //--------------------------------------------------------------
        protected override void Populate(PartStructure structure)
        {
            // The base class populates first, and only then are the child views attached.
            base.Populate(structure);

            if (structure != null)
            {
                // PartAssembly and AssemblyDrawing may be absent; a missing link leaves the
                // matching view unset.
                if (structure.PartAssembly?.GetAssembly() != null)
                {
                    Assembly = structure.PartAssembly.GetAssembly().GetView();
                    // Subscribing lets edits made through the assembly view surface as change
                    // notifications on this view.
                    Assembly.PropertyChanged += AssemblyPropertyChanged;
                }

                if (structure.AssemblyDrawing?.GetDrawing() != null)
                {
                    Drawing = structure.AssemblyDrawing.GetDrawing().GetView();
                    Drawing.PropertyChanged += DrawingPropertyChanged;
                }

                if (structure.GetProject() != null)
                {
                    Project = structure.GetProject().GetView();
                    Project.PropertyChanged += ProjectPropertyChanged;
                }
            }
        }

        //--------------------------------------------------------------
        protected override void Clear()
        {
            if (Assembly != null)
            {
                // Detaching before disposing stops the discarded child from raising events into
                // this view.
                Assembly.PropertyChanged -= AssemblyPropertyChanged;
                Assembly.Dispose();
                Assembly = null;
            }

            if (Drawing != null)
            {
                Drawing.PropertyChanged -= DrawingPropertyChanged;
                Drawing.Dispose();
                Drawing = null;
            }

            if (Project != null)
            {
                Project.PropertyChanged -= ProjectPropertyChanged;
                Project.Dispose();
                Project = null;
            }

            // Child views are released before the base class clears its own state.
            base.Clear();
        }

        //--------------------------------------------------------------
        protected virtual void AssemblyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Forwards the child's property name together with a tag naming which child changed;
            // the Drawing and Project handlers do the same.
            RaisePropertyChanged(e.PropertyName, "Assembly");
        }

        //--------------------------------------------------------------
        protected virtual void DrawingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName, "Drawing");
        }

        //--------------------------------------------------------------
        protected virtual void ProjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName, "Project");
        }

    }
}
