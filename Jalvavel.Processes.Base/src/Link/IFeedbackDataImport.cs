/*
 * Defines a link import contract that adds a settable UseThread flag.
 */
namespace Jalvavel.Processes.Base.Link;

using Api.Model.Link;

public interface IFeedbackDataImport : ILinkImport, ILinkDataImport, ILinkObject
{
    bool UseThread { get; set; }
}
