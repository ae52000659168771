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

        public object Item { get; set; }
    }
}
