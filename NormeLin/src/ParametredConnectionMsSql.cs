using System;
using System.Data.SqlClient;
using System.Data.Common;

namespace NormeLin 
{
	public class ParametredConnectionMsSql : ConnectionMsSqlBase, IDisposable
	{
		private string server;
		private string database;
		private int empId;
		private int usrId;


		public int EmpId
		{
			get { return empId; }
		}

		public int UsrId
		{
			get { return usrId; }
		}


		/// <summary>
		/// No argument is validated. Null values reach the connection-string builder unchanged.
		/// </summary>
		public ParametredConnectionMsSql(string server, string database, string user, string password, int empId, int usrId)
		{
			this.server = server;
			this.empId = empId;
			this.usrId = usrId;
			this.database = database;
			this.userName = user;
			this.password = password;
		}

		/// <summary>
		/// Initialisation de la base de données. Le nom de la compagnie doit être renseigné.
		/// </summary>
		/// <param name="companyName">Nom de la compagnie utilisant Plinqs.</param>
		/// <param name="userName">Nom de l'utilisateur qui se connecte à la DB</param>
		/// <param name="baseFolder">Chemin complet du dossier racine des DB</param>
		/// <returns>Un code d'erreur</returns>
		public override int StartInitBase(string companyName, string userName, string baseFolder)
		{

			// Initialisation is not supported for this connection type and always reports -1.
			return -1;
		}

		protected override string ConstruitChaineConnexion()
		{
			return ConstruitChaineConnexion(userName, password, database, server);
		}


		
		
		protected internal override DbConnection GetSavingConnection()
		{
			// Saving reuses the general open connection rather than a separate one.
			return GetOpenConnection();
		}

		
		public void Dispose()
		{
			CloseConnection();
		}
	}


}
