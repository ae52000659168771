namespace Jalvavel.Processes
{
	using ValvoNia.Base;
	
	/// <summary>
	/// Represents the EDM enable attribut.
	/// </summary>
	public class ElectronicDocumentManagementEnableAttribute: ConditionalParamAttribute
	{
		/// <summary>
		/// Retourne la valeur du paramètre.
		/// </summary>
		public override bool Value
		{
			// Read on each access, so the condition follows the current parameter rather than the
			// value when the attribute was created.
			get { return Param.ElectronicDocumentManagement; }
		}
	}
}
