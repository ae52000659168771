/*
 * Maps between the ContactTypeEntity and ContactType enums using only the inherited
 * DefaultEnumMapper behaviour.
 */
using NormeLin.Lib.Enums;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Contacts;

public class ContactTypeEntityMapper : DefaultEnumMapper<ContactTypeEntity, ContactType>
{
}
