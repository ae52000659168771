using System;
namespace NormeLin
{
	/// <summary>
	/// Interface IDataBaseInvoker
	/// </summary>
	public interface IDataBaseInvoker
	{
		/// <summary>
		/// Appel de l'action en cours
		/// </summary>
		/// <param name="action"></param>
		void Invok(Action action);
	}
}
