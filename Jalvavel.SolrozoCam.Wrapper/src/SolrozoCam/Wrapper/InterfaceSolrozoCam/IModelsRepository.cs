/*
 * Exposes the wrapped models repository only as a plain object.
 */
namespace Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

public interface IModelsRepository
{
	object InternalModelsRepository { get; }
}
