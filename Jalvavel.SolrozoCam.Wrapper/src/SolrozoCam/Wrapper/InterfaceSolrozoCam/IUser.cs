/*
 * Exposes the wrapped user only as a plain object for callers to cast.
 */
namespace Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

public interface IUser
{
	object InternalUser { get; }
}
