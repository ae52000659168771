using System.Windows.Forms;
using Jalvavel;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using  Jalvavel.Forms.Data;


namespace Jalvavel.Interfaces.Evvetia.Base
{
	/// <summary>
	/// Classe statique contenant toutes les constantes
	/// de l'interface
	/// </summary>
	static class Helper
	{
		#region Constantes
		/// <summary>
		/// Removed from names on import; multiple plates are flagged with this marker.
		/// </summary>
		public const string PlateFlag				= "CHTOLE";  // flag utilisé pour plaques multiples, on le supprime en import
		public const string DrawingDefaultName		= "01";	// cotés EVVETIA
		public const string AssemblyDefaultName		= "01";	// cotés EVVETIA
		/// <summary>
		/// Day before month, so "03/04/2024" is 3 April; parsing with another culture's default
		/// order would swap them.
		/// </summary>
		public const string DateFormat				= "dd/MM/yyyy";

		public const string FeedbackFileName		= "Remonte.txt";
		public const string DefaultSeparator		= ";";
		/// <summary>
		/// Prepended to project names; keep it stable, since existing names depend on it.
		/// </summary>
		public const string ProjectPrefix			= "OF_";
		#endregion
	}
}
