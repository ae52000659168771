/*
 * Pairs the global and company parameter types under BackendApplication.Data.
 */
using ObvaTec.Enums;
using ObvaTec.Parameters;

namespace NormeLin.Lib.Parameters;

public class DataParameters() : DataBaseApplicationParameters<DataGlobalParameters, DataCompanyParameters>(BackendApplication.Data)
{
}
