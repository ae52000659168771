/*
 * Declares only a read-only Name, which each ISolrozoCam interface here inherits.
 */
namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamBaseCommon
{
	string Name { get; }
}
