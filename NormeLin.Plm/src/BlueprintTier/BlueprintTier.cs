/*
 * Declares an empty internal class BlueprintTier in the BlueprintTier namespace.
 */
using ValvoNia.Base;
using NormeLin;

namespace NormeLin.Plm.BlueprintTier
{
	class BlueprintTier
	{
	}
}
