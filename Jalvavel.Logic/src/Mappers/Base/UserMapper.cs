/*
 * Maps users to user DTOs and back, one object or a list at a time. Both directions copy the same
 * seven properties, password included. The list methods call the single-object methods for each
 * element.
 */
using System.Collections.Generic;
using Jalvavel.Logic;
using Jalvavel.Logic.Objects;
using ZalneBex.Base;
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class UserMapper
    {
        /// <summary>
        /// Returns null for null input. The braces after the constructor form a plain statement
        /// block, not an object initializer, so the assignments run one after another on the new
        /// instance.
        /// </summary>
        internal static UserDto UserToUserDto(IUser dataInp)
        {
            UserDto dataOutput = null;

            if (dataInp != null)
            {
                dataOutput = new UserDto();
                {
                    dataOutput.Id = dataInp.Id;
                    dataOutput.Name = dataInp.Name;
                    dataOutput.FirstName = dataInp.FirstName;
                    dataOutput.Login = dataInp.Login;
                    dataOutput.Enabled = dataInp.Enabled;
                    dataOutput.Pwd = dataInp.Pwd;
                    dataOutput.Visible = dataInp.Visible;
                };
            }

            return dataOutput;
        }

        /// <summary>
        /// Null input gives null, but an empty list gives an empty list. A null element becomes a
        /// null entry.
        /// </summary>
        internal static List<IUserDto> UserListToUserDtoList(List<IUser> dataInp)
        {
            List<IUserDto> dataOutput = null;

            if (dataInp != null)
            {
                dataOutput = new List<IUserDto>();

                foreach (var contributor in dataInp)
                {
                    dataOutput.Add(UserToUserDto(contributor));
                }
            }

            return dataOutput;
        }

        /// <summary>
        /// Mirror of UserToUserDto: returns null for null input and otherwise copies the same seven
        /// properties into a new User.
        /// </summary>
        internal static User UserDtoToUser(IUserDto dataInp)
        {
            User dataOutput = null;

            if (dataInp != null)
            {
                dataOutput = new User();
                {
                    dataOutput.Id = dataInp.Id;
                    dataOutput.Name = dataInp.Name;
                    dataOutput.FirstName = dataInp.FirstName;
                    dataOutput.Login = dataInp.Login;
                    dataOutput.Enabled = dataInp.Enabled;
                    dataOutput.Pwd = dataInp.Pwd;
                    dataOutput.Visible = dataInp.Visible;
                };
            }

            return dataOutput;
        }

        /// <summary>
        /// Same null and empty behaviour as UserListToUserDtoList, building a list of IUser from
        /// each DTO through UserDtoToUser.
        /// </summary>
        internal static List<IUser> UserDtoListToUserList(List<IUserDto> dataInp)
        {
            List<IUser> dataOutput = null;

            if (dataInp != null)
            {
                dataOutput = new List<IUser>();

                foreach (var contributor in dataInp)
                {
                    dataOutput.Add(UserDtoToUser(contributor));
                }
            }

            return dataOutput;
        }
    }
}
