/*
 * Storage place per company with a name and a non-nullable maximum length.
 */
namespace Jalvavel.Logic.Objects.Base
{
    public interface IStorage : ILogicObject
    {
        int Id { get; set; }

        int CompanyId { get; set; }

        string Name { get; set; }

        double MaxLength { get; set; }
    }
}
