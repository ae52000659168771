/*
 * Rename dialog form whose constructor only builds the controls defined in InitializeComponent.
 */
using DevComponents.DotNetBar;
using Jalvavel.Forms.Base;
using System.Windows.Forms;
namespace Jalvavel.Forms.Plm.ProjectManager {
	public partial class FormRenameSubAssemblyElement : FormBaseDialogNoBorder {
		
		public FormRenameSubAssemblyElement() {
			this.InitializeComponent();
		}
	}
}
