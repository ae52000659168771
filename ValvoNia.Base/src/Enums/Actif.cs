namespace ValvoNia.Base.Enums{

/// <summary>
/// NotLoad (-1) marks a value that has not been read yet, as distinct from No.
/// </summary>
public enum Actif
{
	NotLoad = -1,
	No = 0,
	Yes = 1,
	// Other-version members that NormeLin.Plm's GestionT names; own values (chosen).
	Actif = 2,
	Inactif = 3,
	Indefini = 4
}
}
