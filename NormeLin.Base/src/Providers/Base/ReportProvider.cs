/*
 * Saves a batch of stock-label rows in one transaction through ReportStockLabel_Factory and
 * returns them mapped back from the saved table. A SQL Server duplicate-key error during the save
 * becomes a LogicException with ErrorCode.Stock_SerialAlreadyExist. Other errors propagate.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using ValvoNia.Base.Extensions;
using NormeLin.Base.Providers.Mappers.Base;
using NormeLin.Base.ReportStockLabel;
using NormeLin.Base.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;

using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex.Enums;


namespace NormeLin.Base.Providers.Base
{
    class ReportProvider : ProviderBase, IReportProvider
    {
        public ReportProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        public List<IReportStockLabel> CreateReportStockLabels(IEnumerable<IReportStockLabel> reportStockLabel, bool qrCodeManagement)
        {
            var result = new List<IReportStockLabel>();
            // Any() and the foreach below each enumerate the input, so a deferred sequence is
            // evaluated twice. Null or empty input returns an empty list without opening a
            // transaction.
            if (reportStockLabel == null || !reportStockLabel.Any())
                return result;

            try
            {
                using (var transaction = new DbTransactionManager(Connection))
                {
                    var editTable = ReportStockLabel_Factory.GetEmptyTable(Connection);

                    foreach (var item in reportStockLabel)
                    {
                        ReportMapper.ReportStockLabelToNewReportStockLabelRow(item, editTable, qrCodeManagement);
                    }

                    ReportStockLabel_Factory.Save(editTable, Connection);

                    // Commit runs only after Save succeeds, and an exception from Save skips it.
                    transaction.Commit();

                    // Mapped from editTable after Save, so the result reflects the rows as saved
                    // rather than the input objects.
                    result = ReportMapper.ReportStockLabelTableToReportStockLabelList(editTable);
                }
            }
            catch (SP_SQLDatabaseException ex)
            {
                if (ex.BaseException != null && ex.BaseException is SqlException exception)
                {
                    // 2627 is SQL Server's error number for a PRIMARY KEY or UNIQUE constraint
                    // violation, reported here as a serial that already exists.
                    if (exception.Number == 2627)
                    {
                        throw new LogicException(ErrorCode.Stock_SerialAlreadyExist, ex.Message, ex.MessageDetail, exception);
                    }
                }

                throw ex;
            }
            catch
            {
                throw;
            }

            return result;
        }
    }
}
