/*
 * Defines a link object whose Run takes a folder, nesting input values, empId and a context, and
 * returns a bool.
 */
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Processes.Base.Link;

public interface ILinkPostPro : ILinkObject
{
    bool Run(string exportFolderPath, InputValuesList bradavanNesting, int empId, object context);
}
