/*
 * Exposes the wrapped entity only as a plain object for callers to cast.
 */
namespace Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

public interface IEntity
{
	object InternalEntity { get; }
}
