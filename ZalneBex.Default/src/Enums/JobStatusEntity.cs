namespace ZalneBex.Default.Enums;

/// <summary>
/// Values are explicit, so keep them stable.
/// </summary>
public enum JobStatusEntity
{
	NotManaged = 0, //Non géré
	Creation = 1, // assistant en cours
	ToProduce = 2, //A fabriquer
	Merge = 3, // Fusioné/Clôturé
}
