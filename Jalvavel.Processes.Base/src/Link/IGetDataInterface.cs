/*
 * Defines a link import contract that returns a named table as a DataTable, which may be null, or
 * as an SP_DataTable, and runs named actions.
 */
using NormeLin;
using NormeLin.Base;
using Jalvavel.Processes.Api.Model.Link;
using System.Data;

namespace Jalvavel.Processes.Base.Link;

public interface IGetDataInterface : ILinkImport, ILinkDataImport, ILinkObject
{
    DataTable? GetTable(string table, SpDbParameterCollection bradavanParameter);

    SP_DataTable GetSpTable(string table, SpDbParameterCollection bradavanParameter);

    void ProcessAction(string action);
}
