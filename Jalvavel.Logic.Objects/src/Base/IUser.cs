/*
 * Describes a user account with name and first name, login, a Pwd field, enabled, visible and
 * admin flags, a group name and a group maximum amount, and exposes GetFullName.
 */
namespace Jalvavel.Logic.Objects.Base
{
    public interface IUser : ILogicObject
    {
        int Id { get; set; }

        string Name { get; set; }

        string FirstName { get; set; }

        string Login { get; set; }

        string Pwd { get; set; }

        bool Enabled { get; set; }

        bool Visible { get; set; }

        string GroupName { get; set; }

        double GroupMaxAmount { get; set; }

        bool IsAdmin { get; set; }

        string GetFullName();
    }
}
