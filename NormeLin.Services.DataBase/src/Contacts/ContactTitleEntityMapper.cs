/*
 * Maps between the ContactTitleEntity and ContactTitle enums using only the inherited
 * DefaultEnumMapper behaviour.
 */
using NormeLin.Lib.Enums;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Contacts;

public class ContactTitleEntityMapper : DefaultEnumMapper<ContactTitleEntity, ContactTitle>
{
}
