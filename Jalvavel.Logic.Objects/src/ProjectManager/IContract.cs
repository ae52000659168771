/*
 * Contract record with identifier, name and description, each readable and writable.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.ProjectManager
{
    /// <summary>
    /// The Contract interface.
    /// </summary>
    public interface IContract : ILogicObject
    {
        int Id { get; set; }

        string Name { get; set; }

        string Description { get; set; }
    }
}
