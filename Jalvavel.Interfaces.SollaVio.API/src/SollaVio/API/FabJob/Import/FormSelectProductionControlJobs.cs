/*
 * Dialog that lists production control jobs with checkboxes beside them and sets its caption to
 * "Production Control Jobs".
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using Jalvavel.Forms;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
	public partial class FormSelectProductionControlJobs : FormBaseDialog
	{
		#region C'tors
		public FormSelectProductionControlJobs()
		{
			InitializeComponent();
			Text = "Production Control Jobs";
		}	
		#endregion	
	}
}
