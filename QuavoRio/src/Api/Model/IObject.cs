/*
 * Base contract giving implementers a settable Identifier.
 */
namespace QuavoRio.Api.Model;

public interface IObject : ITekla
{
    IIdentifier Identifier { get; set; }
}
