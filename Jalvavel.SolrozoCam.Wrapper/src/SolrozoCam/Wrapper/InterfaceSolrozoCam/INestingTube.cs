/*
 * Exposes the wrapped tube nesting as a plain object, plus a string ConditionValue.
 */
namespace Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

public interface INestingTube
{
	object InternalNestingTube { get; }

	string ConditionValue { get; }
}
