/*
 * Exposes the wrapped cut machine only as a plain object for callers to cast.
 */
namespace Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

public interface ICutMachine
{
	object InternalCutMachine { get; }
}
