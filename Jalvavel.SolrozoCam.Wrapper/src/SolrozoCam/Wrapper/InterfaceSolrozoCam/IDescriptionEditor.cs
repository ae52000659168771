/*
 * Exposes the wrapped description editor only as a plain object.
 */
namespace Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

public interface IDescriptionEditor
{
	object InternalDescriptionEditor { get; }
}
