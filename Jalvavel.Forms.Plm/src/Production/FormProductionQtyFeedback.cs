using System.Windows.Forms;
using NormeLin;
using NormeLin.Plm.Feedback.View_Feedback_Man;

namespace Jalvavel.Forms.Plm.Production
{
	/// <summary>
	/// 
	/// </summary>
	public partial class FormProductionQtyFeedback:FormBaseDialog
	{
		/// <summary>
		/// 
		/// </summary>
		public FormProductionQtyFeedback() : base()
		{
			//Call sert à appeler le constructeur dans le fichier .design où tous les controles sont initialisé pour le designer et l'utilisation
			this.InitializeComponent();
		}
	}
}
