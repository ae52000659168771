/*
 * Init takes a Control, while SetConfig and GetConfig take no arguments and return nothing.
 */
using System.Windows.Forms;

namespace ElnoRa.ControlConfigManager
{
    public interface IConfigBase
    {
        void Init(Control control);

        void SetConfig();

        void GetConfig();
    }
}
