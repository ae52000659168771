using Jalvavel.Logic.Objects;
using System;

namespace NormeLin {
	/// <summary>
	/// Gestionnaire de transaction.
	/// </summary>
	public class DbTransactionManager : DbTransactionManager<ConnectionFlavorBase> {

		//---------------------------------------------------------------------------------
		/// <summary>
		/// Initialise une nouvelle instance de la classe
		/// </summary>
		/// <param name="connections">Connexions qui seront synchronisées</param>
		public DbTransactionManager(params ConnectionFlavorBase[] connections) : base(connections) {
		}


	}

	/// <summary>
	/// Gestionnaire de transaction.
	/// </summary>
	public class DbTransactionManager<T> : IDbTransactionManager, IDisposable where T : ConnectionFlavorBase {
		// Les connexions maintenues
		private T[] connections;
		// Dispose
		private bool isDisposed = false;
		// Indique si Commit a été appelé
		private bool isCommited = false;
		// Erreurs aperçues
		private bool hasError = false;
		//---------------------------------------------------------------------------------
		/// <summary>
		/// Renvoie vrai si l'objet a déjà été disposé
		/// </summary>
		public bool IsDisposed { get { return isDisposed; } }

		/// <summary>
		/// Renvoie les connexions maintenues par le gestionnaire.
		/// </summary>
		public T[] Connections { get { return connections; } }

		/// <summary>
		/// Renvoie la connexion la plus haute du gestionnaire.
		/// </summary>
		public T Connection { get { return connections[0]; } }
		//---------------------------------------------------------------------------------
		/// <summary>
		/// Initialise une nouvelle instance de la classe
		/// </summary>
		/// <param name="connections">Connexions qui seront synchronisées</param>
		public DbTransactionManager(params T[] connections) {

			// Either an empty or a null array is rejected, because Connection reads element 0.
			if( connections is null || connections.Length == 0) throw new ArgumentNullException("connections", "Tableau de connexion nul (DbTransactionManager)");

			// Vérification qu'aucune transaction ne soit déjà démarrée
			foreach (var connection in connections)
				if (connection.InTransaction())
					throw new ArgumentException("Transaction non démarrée (DbTransactionManager)");


			this.connections = connections;
			// For each connection, the transaction starts before saving-connection selection
			// starts. Dispose undoes these in reverse: rollback first, then stop selection.
			int begun = 0, selecting = 0;
			try {
				for (int i = 0; i < connections.Length; i++) {
					T currentConnection = connections[i];
					currentConnection.DebuteTransaction();
					begun = i + 1;
					currentConnection.StartSelectOnSavingConnexion();
					selecting = i + 1;
				}
			} catch {
				for (int j = 0; j < begun; j++)
					connections[j].RollBackTransaction();
				for (int j = 0; j < selecting; j++)
					connections[j].StopSelectOnSavingConnexion();
				throw;
			}
			// DateModif is shared by all managers. Dispose resets it to MinValue whatever any
			// other live manager has set.
			ConnexionManager.DateModif = DateTime.Now;
		}
		//---------------------------------------------------------------------------------
		/// <summary>
		/// Ménage lors d'erreurs sur un d'une database.
		/// </summary>
		/// <param name="dataBase">Db ayant l'erreur.</param>
		public void SetError(SP_Database dataBase) {
			if (dataBase == null) throw new ArgumentNullException("dataBase");
			// Only a database whose TransactionManager is this instance can mark this manager as
			// failed. Once marked, Commit is refused and Dispose rolls back.
			if (dataBase.TransactionManager == this)
				this.hasError = true;
			else
				throw new InvalidOperationException("Database non associée au gestionnaire.");
		}

		//---------------------------------------------------------------------------------
		/// <summary>
		/// Valide la transaction (COMMIT).
		/// </summary>
		public void Commit() {
			if (isDisposed) throw new ObjectDisposedException("La connexion a été disposée");
			if (hasError) throw new InvalidOperationException("Transaction en erreur ou abandonnée");
			if (isCommited) throw new InvalidOperationException("Commit déjà appelé");

			var connections = this.connections;
			// Connections are committed one after another in array order. If one commit throws,
			// the earlier ones stay committed and isCommited stays false, so Dispose then rolls
			// back all of them.
			for (int i = 0; i < connections.Length; i++) {
				connections[i].CommitTransaction();
			}
			this.isCommited = true;
		}

		/// <summary>
		/// Libère les ressources utilisées par la connexion à la base de données. (RollBack si la transaction n'a pas été validée).
		/// </summary>
		public void Dispose() {
			if (!isDisposed) {

				if (connections != null && connections.Length > 0) {
					// An uncommitted transaction is rolled back on every connection before
					// selection stops.
					if (!isCommited) {
						var connections = this.connections;
						for (int i = 0; i < connections.Length; i++) {
							var currentConnection = connections[i];
							currentConnection.RollBackTransaction();
						}
						// StopSelectOnSavingConnexion must be called only after RollBackTransaction
						isCommited = false;
					}
					// Selection stops on every connection whether the transaction was committed or
					// rolled back.
					var connections2 = this.connections;
					for (int i = 0; i < connections2.Length; i++) {
						var currentConnection = connections2[i];
						currentConnection.StopSelectOnSavingConnexion();
					}
					// After disposal, Connection and Connections fail or return null because the
					// array is dropped.
					this.connections = null;
				}
				ConnexionManager.DateModif = DateTime.MinValue;
				isDisposed = true;
			}
		}
		//---------------------------------------------------------------------------------

		#region Implémentation IDbTransactionManager

		/// <summary>
		/// Renvoie la connexion la plus haute du gestionnaire
		/// </summary>
		ConnectionFlavorBase IDbTransactionManager.Connection {
			get {
				return connections[0];
			}
		}

		/// <summary>
		/// Renvoie les connexions maintenues par le gestionnaire.
		/// </summary>
		ConnectionFlavorBase[] IDbTransactionManager.Connections {
			get {
				return this.connections;
			}
		}

		#endregion
	}
}
