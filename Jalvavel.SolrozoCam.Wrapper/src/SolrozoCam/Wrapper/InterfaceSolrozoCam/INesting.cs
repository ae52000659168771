/*
 * Exposes the wrapped nesting only as a plain object for callers to cast.
 */
namespace Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

public interface INesting
{
	object InternalNesting { get; }
}
