/*
 * Exposes the wrapped 3D cut machine only as a plain object.
 */
namespace Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

public interface ICut3DMachine
{
	object InternalCutMachine { get; }
}
