/*
 * Joins the link import, data import and object contracts and adds a call that shows configuration
 * options.
 */
using NormeLin.Base.Link;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Processes.Base.Link;

public interface IConfigOptions : ILinkImport, ILinkDataImport, ILinkObject
{
    void ShowConfigOption();
}
