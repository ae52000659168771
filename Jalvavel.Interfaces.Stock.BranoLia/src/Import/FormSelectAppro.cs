/*
 * Form whose constructor only runs InitializeComponent to build its designer-defined controls and
 * layout.
 */
using NormeLin;
using Jalvavel.Forms;
using ElnoRa;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
	public partial class FormSelectAppro :
		Jalvavel.Forms.FormBase
	{
		#region Constructors

		public FormSelectAppro()
		{
			InitializeComponent();
		}

		#endregion Constructors
	}
}
