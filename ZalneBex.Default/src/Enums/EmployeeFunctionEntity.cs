/*
 * Employee roles as bit flags, so one value can hold several roles, for example Shipper |
 * StockManager = 12.
 */
namespace ZalneBex.Default.Enums;

[Flags]
public enum EmployeeFunctionEntity
{
	Undefined = 0,
	AccountManager = 1,
	SalesRepresentative = 2,
	Shipper = 4,
	StockManager = 8
}
