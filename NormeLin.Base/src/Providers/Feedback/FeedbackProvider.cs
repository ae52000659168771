/*
 * Reads feedback bar stock rows for a company and writes back edits made to interface objects. An
 * update loads the stored rows by id, copies each incoming object onto its row, saves only when
 * the table has pending changes and returns the saved rows mapped back. A SQL duplicate-key
 * failure is raised as a LogicException.
 */
using NormeLin.Base.Feedback.FeedbackBarStock;
using NormeLin.Base.Providers.Mappers.Feedback;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.Providers.Feedback;
using ZalneBex.Enums.Feedback;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Model = ZalneBex;

namespace NormeLin.Base.Providers.Feedback
{
	internal class FeedbackProvider : ProviderBase, IFeedbackProvider
	{
		public FeedbackProvider(IDbParams dbParams) : base(dbParams) { }

		#region Public methods
		public List<IFeedbackBarStock> GetFeedbackBarStock(int cpyId, FeedbackBarStockStatusFilter feedbackBarStockStatusFilter)
		{
			return FeedbackBarStockMapper.FeedbackBarStockTableToFeedbackBarStockList(FeedbackBarStock_Factory.GetFeedbackBarStocks(cpyId, feedbackBarStockStatusFilter, Connection));
		}

		public List<IFeedbackBarStock> UpdateFeedbackBarStocks(List<IFeedbackBarStock> feedbackBarStocks)
		{
			if (feedbackBarStocks == null)
				throw new ArgumentNullException("feedbackBarStocks");

			// Stays null, and is returned as null, when the input is empty or when the mapping
			// leaves the table without pending changes.
			List<IFeedbackBarStock> UpdatedFeedbackBarStocks = null;

			try
			{
				if (feedbackBarStocks.Count > 0)
				{
					// Rows are queried by the set of FfcId values, so a repeated id is loaded
					// once, but each incoming object is still mapped onto its row in list order.
					FeedbackBarStock_Table feedbackBarStockTable = FeedbackBarStock_Factory.GetByIds(new HashSet<int>(feedbackBarStocks.Select(fbs => fbs.FfcId)), Connection);

					if (feedbackBarStockTable == null || feedbackBarStockTable.Count == 0)
						throw new ArgumentNullException("feedbackBarStocksInDb");

					foreach (IFeedbackBarStock feedbackBarStock in feedbackBarStocks)
					{
						FeedbackBarStock_Row row = feedbackBarStockTable.FindPrimaryKey(feedbackBarStock.FfcId);

						// Every id must have a stored row. A missing one throws before Save is
						// reached, so nothing in the batch is written.
						if (row != null)
							FeedbackBarStockMapper.FeedbackBarStockToFeedbackBarStockRow(feedbackBarStock, row);
						else
							throw new ArgumentNullException("feedbackBarStockRow");
					}

					if (feedbackBarStockTable.PendingChanges)
					{
						FeedbackBarStock_Factory.Save(feedbackBarStockTable, Connection);

						UpdatedFeedbackBarStocks = FeedbackBarStockMapper.FeedbackBarStockTableToFeedbackBarStockList(feedbackBarStockTable);
					}
				}
			}
			catch (SP_SQLDatabaseException ex)
			{
				// Only a wrapped SqlException is inspected; other errors are rethrown with throw;
				// so their stack trace is kept.
				if (ex.BaseException is SqlException)
				{
					SqlException sqlEx = (SqlException)ex.BaseException;

					if (sqlEx.Number == 2627) //Duplicate value
						throw new LogicException(Model.Enums.ErrorCode.Duplicate, ex.Message, ex.MessageDetail, sqlEx);
					else
						throw;
				}
				else
					throw;
			}

			return UpdatedFeedbackBarStocks;
		}

		public int GetNumberOfFeedbackBarStockInError(int cpyId)
		{
			return FeedbackBarStock_Factory.GetNumberOfFeedbackBarStocksInError(cpyId, Connection);
		}
		#endregion
	}
}
