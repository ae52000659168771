/*
 * Minimal nesting record with identifier, number, description and company identifier, each
 * readable and writable.
 */
using ZalneBex.Enums.Nesting;

namespace Jalvavel.Logic.Objects.Nesting
{
    /// <summary>
    /// The nesting interface
    /// </summary>
    public interface INesting : ILogicObject
    {
        #region SQL PROPERTIES

        int Id { get; set; }

        int Number { get; set; }

        string Description { get; set; }

        int CompanyId { get; set; }

        #endregion
    }
}
