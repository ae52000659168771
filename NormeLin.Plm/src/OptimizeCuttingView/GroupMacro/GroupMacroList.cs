/*
 * List of grouped macro items with a settable Error flag; GroupMacroManager.Compute sets it on a
 * lone short item that carries a macro.
 */
namespace NormeLin.Plm.OptimizeCuttingView.GroupMacro
{
    public class GroupMacroList : System.Collections.Generic.List<IGroupMacroItem>
    {
        private bool error;

        public bool Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
            }
        }
    }
}
