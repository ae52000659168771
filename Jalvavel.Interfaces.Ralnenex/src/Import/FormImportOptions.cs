/*
 * Creates the import options dialog; its controls and their bindings to ImportOptions are built in
 * InitializeComponent.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using System.ComponentModel;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using System.Windows.Forms;
using Jalvavel.Interfaces.Ralnenex.Import.FileBLM;
/// <summary>
/// FormImportOptions.
/// </summary>
namespace Jalvavel.Interfaces.Ralnenex.Import
{
	/// <summary>
	/// Description of FormImportOptions.
	/// </summary>
	public partial class FormImportOptions : FormBaseImportOptions
	{
		public FormImportOptions()
			: base()
		{
			// Builds the controls that FormImportOptionsManager reaches through its Form property.
			InitializeComponent();
		}
	}
}
