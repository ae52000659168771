namespace ValvoNia.Base.Enums{

/// <summary>
/// NotLoad (-1) marks a value that has not been read yet, as distinct from No.
/// </summary>
public enum Actif
{
	NotLoad = -1,
	No = 0,
	Yes = 1,
}
}
