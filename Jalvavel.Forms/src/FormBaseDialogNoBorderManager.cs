namespace Jalvavel.Forms
{
	/// <summary>
	/// Représente le gestionnaire de vues des boite de dialogue sans bord.
	/// </summary>
	/// <typeparam name="T">Type de formulaire.</typeparam>
	public class FormBaseDialogNoBorderManager<T> : FormManager<T>
		where T : FormBaseDialogNoBorder
	{ }
}
