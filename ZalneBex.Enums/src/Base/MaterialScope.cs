namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// A value of 0 marks the material as not usable in production.
	/// </summary>
	public enum MaterialScope
	{
		NotUsableInProduction,
		UsableInProduction,
		/// <summary>Scope given to a material whose scope cannot be read (NormeLin.Base MaterialMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
		Common = 2,
		/// <summary>Scope of the materials that BaseInfosProvider.GetMaterials lists, named by NormeLin.Base (another version); no part gives its value.</summary>
		MeMaterial = 3,
		/// <summary>The scope BaseInfoService gives a material saved without one (another version's name): that of the materials GetMaterials lists.</summary>
		Material = MeMaterial
	}
}
