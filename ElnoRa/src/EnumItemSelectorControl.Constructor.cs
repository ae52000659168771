/*
 * Constructs the control; InitializeComponent builds its two tree lists, two buttons and a
 * vertical button bar.
 */
using Core = ValvoNia;
using System.Windows.Forms;
using ZalneBex;
using Jalvavel.Processes;
using ZalneBex.Enums;
using System.Runtime.CompilerServices;

namespace ElnoRa
{
    public 
        partial class EnumItemSelectorControl : Core.UI.SpUserControl
    {
        public EnumItemSelectorControl()
        {
            InitializeComponent();
        }
    }
}
