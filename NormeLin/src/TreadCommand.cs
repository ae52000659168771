using System;
using System.Data.Common;

namespace NormeLin
{
	/// <summary>
	/// Classe gérant une commande mysql. Permet également d'interrompre la commande.
	/// </summary>
	internal class TreadCommand  
	{
		/// <summary>
		/// La commande.
		/// </summary>
		private DbCommand Command;

		/// <summary>
		/// Indique si la commande à été annulée.
		/// </summary>
		private bool _cancel;
		/// <summary>
		/// Indique si la commande à été annulée.
		/// </summary>
		public bool Canceling
		{
			// Reports only whether CancelCommand was called; it does not show that the command
			// actually stopped on the server.
			get { return _cancel; }
		}

		/// <summary>
		/// Créer une commande.
		/// </summary>
		/// <param name="command">La commande.</param>
		/// <exception cref="ArgumentNullException">Si <paramref name="command"/> est vide.</exception>
		public TreadCommand(DbCommand command )
		{
			// The command is required up front because CancelCommand calls it with no null check.
			if (command == null)
				throw new ArgumentNullException();
			else
				Command = command;

		}
		/// <summary>
		/// Annule la commande.
		/// </summary>
		public void  CancelCommand( )
		{
			// The flag is set before Cancel so Canceling already reads true if the provider's
			// Cancel throws.
			_cancel = true;
			Command.Cancel();
		}
	}
}
