/*
 * Kind of functional family: Default, which is 0 and the default value, or Bolt.
 */
namespace ZalneBex.Enums.Base
{
	public enum FunctionalFamilyType
	{
		Default,
		Bolt
	}
}
