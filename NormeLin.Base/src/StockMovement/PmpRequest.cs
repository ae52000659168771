using System;
using System.Diagnostics;
using Jalvavel.Logic.Objects.Stock;

namespace NormeLin.Base.StockMovement
{
	/// <summary>
	/// A request either targets one existing movement by id, or a whole article/company/date set
	/// with the movement id left null.
	/// </summary>
	[DebuggerDisplay("StockArticleId={this.StockArticleId}, CompanyId={this.CompanyId}, StockMovementId={this.StockMovementId}, Datetime={this.Datetime}")]
	public class PmpRequest : ITabGenericIntIntIntDatetime
	{
		#region Properties
		/// <summary>
		/// Obtient l'identifiant de l'article de stock
		/// </summary>
		public int? StockArticleId { get; private set; }
		/// <summary> 
		/// Obtient l'identifiant de la société
		/// </summary>
		public int? CompanyId { get; private set; }
		/// <summary>
		/// Obtient l'identifiant du mouvement de stock
		/// </summary>
		public int? StockMovementId { get; private set; }
		/// <summary>
		/// Obtient la date de calcul
		/// </summary>
		public DateTime? Datetime { get; private set; }
		#endregion

		#region Constructor

		/// <summary>
		/// Contruction d'un requete PMP à partir d'un mouvement d'article
		/// </summary>
		/// <param name="staId">Identitifant de l'article de stock</param>
		/// <param name="cpyId">Identitiant de la société</param>
		/// <param name="dateTime">Date de calcul</param>
		public PmpRequest(int staId, int cpyId, DateTime dateTime)
		{
			StockArticleId = staId;
			CompanyId = cpyId;
			//StockMovementId will not be defined and means that all the movement will be processed
			StockMovementId = null;
			Datetime = dateTime;
		}

		/// <summary>
		/// Contruction d'un requete PMP à partir d'un mouvement d'article
		/// </summary>
		/// <param name="stockMovement"></param>
		public PmpRequest(IStockMovement stockMovement)
		{
			// A saved movement (positive Id) is identified by its id alone, and the other keys
			// stay null. Unsaved movements (Id 0 or less) fall back to article, company and date.
			if (stockMovement.Id > 0)
			{
				StockArticleId = null;
				CompanyId = null;
				Datetime = null;
				StockMovementId = stockMovement.Id;
				return;
			}

			StockArticleId = stockMovement.StockArticleId;
			CompanyId = stockMovement.CompanyId;
			Datetime = stockMovement.MvtDateTime;
			//StockMovementId will not be defined and means that all the movement will be processed
			StockMovementId = null;
		}
		#endregion

		/// <summary>
		/// Check if the current PmpRequest is equivalent to an existing StockMovement
		/// </summary>
		/// <param name="stockMovement">IStockMovement to compare to</param>
		/// <returns>Return a boolean indicating if the request is equivalent to an existing stock movement</returns>
		public bool IsEquivalent(IStockMovement stockMovement)
		{
			// Id-based requests match only on the movement id. Key-based requests need all three
			// keys to be equal, and comparing with nullable values means a null key never equals a
			// set one.
			if (StockMovementId != null && StockMovementId > 0)
			{
				return StockMovementId == stockMovement.Id;
			}

			if (StockArticleId == stockMovement.StockArticleId && CompanyId == stockMovement.CompanyId && Datetime == stockMovement.MvtDateTime) return true;

			return false;

		}

		#region Mapping présentation
		/// <summary>
		/// Maps the request onto the generic int/int/int/datetime shape, in this order: article,
		/// company, movement, date.
		/// </summary>
		public int? Int1 { get { return StockArticleId; } }
		public int? Int2 { get { return CompanyId; } }
		public int? Int3 { get { return StockMovementId; } }
		public DateTime? Datetime1 { get { return Datetime; } }
		#endregion
	}
}
