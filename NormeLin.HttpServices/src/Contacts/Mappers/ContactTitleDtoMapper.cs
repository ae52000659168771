/*
 * Pairs ContactTitleDto with ContactTitle, adding nothing to the inherited DefaultEnumMapper
 * behaviour.
 */
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.Contacts.Mappers;

public class ContactTitleDtoMapper : DefaultEnumMapper<ContactTitleDto, ContactTitle>
{
}
