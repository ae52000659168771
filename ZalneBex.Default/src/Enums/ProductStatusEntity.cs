/*
 * Whether a product is in production, at 0, or in stock, at 1.
 */
namespace ZalneBex.Default.Enums;

public enum ProductStatusEntity
{
	Production = 0,
	Stock = 1,
}
