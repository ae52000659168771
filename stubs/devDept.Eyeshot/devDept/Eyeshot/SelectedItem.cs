// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>A selected entity or sub-item.</summary>
    public class SelectedItem
    {
        public SelectedItem(object item)
        {
            Item = item;
        }

        /// <summary>An entity reached through the block references above it (its assembly path).</summary>
        public SelectedItem(System.Collections.Generic.Stack<devDept.Eyeshot.Entities.BlockReference> parents, object item)
        {
            Parents = parents;
            Item = item;
        }

        public object Item { get; set; }

        public System.Collections.Generic.Stack<devDept.Eyeshot.Entities.BlockReference> Parents { get; set; }
    }
}
