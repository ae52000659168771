/*
 * Contact titles, with Undefined as the zero default value.
 */
namespace ZalneBex.Default.Enums;

public enum ContactTitleEntity
{
	Undefined = 0,
	Mrs = 1,
	Miss = 2,
	Mr = 3
}
