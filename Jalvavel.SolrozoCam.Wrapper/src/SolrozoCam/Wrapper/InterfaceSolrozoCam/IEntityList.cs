/*
 * Exposes the wrapped entity list only as a plain object.
 */
namespace Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

public interface IEntityList
{
	object InternalEntityList { get; }
}
