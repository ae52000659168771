/*
 * An employee with id, name, first name, Matricule, badge and an optional user id.
 */
namespace Jalvavel.Logic.Objects.Base
{
    public interface IEmployee : ILogicObject
    {
        int Id { get; set; }

        string Name { get; set; }

        string FirstName { get; set; }

        string Matricule { get; set; }

        string Badge { get; set; }

        int? UserId { get; set; }
    }
}
