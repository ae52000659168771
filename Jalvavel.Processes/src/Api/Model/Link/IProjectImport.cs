/*
 * File import that adds a Restitution flag and returns an ILinkImportResult.
 */
using System.Windows.Forms;

namespace Jalvavel.Processes.Api.Model.Link
{
    public interface IProjectImport : ILinkImport
    {
        bool Restitution { get; }

        ILinkImportResult GetResult();
    }
}
