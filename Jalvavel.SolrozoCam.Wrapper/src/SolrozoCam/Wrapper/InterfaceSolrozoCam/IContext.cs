/*
 * Exposes the wrapped context only as a plain object, so callers must cast it.
 */
namespace Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

public interface IContext
{
	object InternalContext { get; }
}
