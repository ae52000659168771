/*
 * Maps contact objects to ContactDto instances, singly or as a list, by assigning each of thirteen
 * contact properties. The list method calls the single-item method for each element in order, and
 * null input gives null output.
 */
using System.Collections.Generic;

using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;


namespace Jalvavel.Logic.Mappers.Base
{
    internal static class ContactMapper
    {
        #region Methodes Internal

        /// <summary>
        /// Returns null, not an empty DTO, for a null contact; a property is carried over only if
        /// it is listed in this initializer.
        /// </summary>
        internal static ContactDto ContactToContactDto(
            IContact contact)
        {
            ContactDto _dtoObj = null;

            if (contact != null)
            {
                _dtoObj = new ContactDto()
                {
                    Name = contact.Name,
                    FirstName = contact.FirstName,
                    Title = contact.Title,
                    Function = contact.Function,
                    Description = contact.Description,
                    Phone = contact.Phone,
                    Fax = contact.Fax,
                    Email = contact.Email,
                    Email2 = contact.Email2,
                    Comment1 = contact.Comment1,
                    Comment2 = contact.Comment2,
                    Comment3 = contact.Comment3,
                    Id = contact.Id
                };
            }

            return _dtoObj;
        }

        /// <summary>
        /// A null list gives null, an empty list gives a new empty list, and a null element becomes
        /// a null entry, so counts match.
        /// </summary>
        internal static List<IContactDto> ContactListToContactListDto(
            List<IContact> contactList)
        {
            List<IContactDto> _contactDtoList = null;

            if (contactList != null)
            {
                _contactDtoList = new List<IContactDto>();

                if (contactList.Count > 0)
                {
                    foreach (IContact _currContact in contactList)
                    {
                        _contactDtoList.Add(ContactToContactDto(_currContact));
                    }
                }
            }

            return _contactDtoList;
        }
        #endregion Methodes Internal
    }

}
