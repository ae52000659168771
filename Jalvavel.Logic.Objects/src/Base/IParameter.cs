/*
 * Named, described parameter per company whose Value is typed as object, so readers must cast it.
 */
namespace Jalvavel.Logic.Objects.Base
{
    public interface IParameter : ILogicObject
    {
        int CompanyId { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        object Value { get; set; }
    }
}
