/*
 * Wraps an Assemblies list as a list view whose entries are AssemblyView objects, passing the
 * optional filter to the base view.
 */
namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class AssembliesView : Cam3DListView<Assembly, AssemblyView>
    {
        public AssembliesView(Assemblies items, string filter = "") : base(items, filter)
        {
        }

        public AssembliesView(AssembliesView clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new AssembliesView(this);
        }
    }
}
