using System;
using System.Data;
using System.Data.Common;
using NormeLin;
using ValvoNia.Base.Extensions;

namespace Jalvavel.RabbitMQ.Model.Feedback
{
	public static class Feedback_Factory
	{
		#region Internal Static methods

		/// <summary>
		/// Retourne la date du dernier feedback
		/// </summary>
		/// <param name="wsId">Id du ws</param>
		/// <param name="type">type de logger (message, alarme ou log)</param>
		/// <returns>Retourne la date de dérinère remontée du feedbacker avec le wsid et le type en arguments.</returns>
		internal static DateTime GetLastFeedback(int wsId, char type)
		{
			// Initialise la commande.
			DbCommand irCmd = null;
			// MinValue is returned when no row, a null value or a value not 14 characters long is
			// found.
			DateTime returnData = DateTime.MinValue;

			// Recupère la date des logs envoyés
			object lastLogDate = null;

			string select = @"SELECT MAX(DAT_REMOTE_FBK) FROM FBK_REMONTE
WHERE IDT_REMOTE_WS = @IDT_REMOTE_WS AND IDT_REMOTE_TYPE = @IDT_REMOTE_TYPE";

			irCmd = ConnexionManager.PlmMain.GetCommand(select);
			ConnexionManager.PlmMain.AddParameter(irCmd, "IDT_REMOTE_WS", DbType.Int32, wsId);
			// The type character is passed as a string parameter to match IDT_REMOTE_TYPE.
			ConnexionManager.PlmMain.AddParameter(irCmd, "IDT_REMOTE_TYPE", DbType.String, type);
			lastLogDate = ConnexionManager.PlmMain.ExecDbCommandScalar(irCmd, false);
			returnData = DateTime.MinValue;

			if (!lastLogDate.IsNullOrDbNull())
			{
				string tempLastDate = lastLogDate.ToString();
				// The stored value is expected as yyyyMMddHHmmss, e.g. "20240131235959" gives year
				// 2024, month 1, day 31, 23:59:59.
				if (tempLastDate.Length == 14)
				{
					// A non-numeric part becomes 0 through ToInt32(0); a month or day of 0 makes
					// the DateTime constructor throw.
					returnData = new DateTime(tempLastDate.Substring(0, 4).ToInt32(0), tempLastDate.Substring(4, 2).ToInt32(0), tempLastDate.Substring(6, 2).ToInt32(0), tempLastDate.Substring(8, 2).ToInt32(0), tempLastDate.Substring(10, 2).ToInt32(0), tempLastDate.Substring(12, 2).ToInt32(0));
				}
			}

			// Retourne la date.
			return returnData;
		}
		#endregion
	}
}
