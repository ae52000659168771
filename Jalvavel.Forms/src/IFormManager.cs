using System;
using ValvoNia.Single;
using ValvoNia.UI;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
	// Token: 0x02000004 RID: 4
	public interface IFormManager : IObjectManager, IDisposable
	{
		// Token: 0x06000012 RID: 18
		DialogResult ShowDialog();

        /// <summary>
        /// Shows the form modally over the given owner window.
        /// </summary>
        DialogResult ShowDialog(IWin32Window owner);
    }
}
