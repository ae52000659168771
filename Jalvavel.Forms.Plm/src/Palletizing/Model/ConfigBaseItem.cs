/*
 * Gives configuration items a settable display name on top of the shared identifier-based item.
 */
namespace Jalvavel.Forms.Plm.Palletizing.Model
{
    using NormeLin.Plm.Palletizing;

    public class ConfigBaseItem : BaseItem
    {
        public string Name { get; set; }
        public ConfigBaseItem(string id)
            : base(id)
        {

        }
    }
}
