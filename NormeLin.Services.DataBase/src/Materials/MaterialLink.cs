/*
 * Wraps a domain material with related data that is loaded only on request: its type, its code-mat
 * links and a list of code ids. Each property reads and writes its value through GetLink and
 * SetLink, keyed by its own ExpandLinks flag.
 */
using NormeLin.Services.DataBase.MaterialCodeMats;
using NormeLin.Services.DataBase.MaterialTypes;

namespace NormeLin.Services.DataBase.Materials;

public partial class MaterialLink : DomainLink<NormeLin.Materials.Material, 
    MaterialLink.AdditionalProperties,
    MaterialLink.ExpandLinks>
{
    
    #region properties

    public MaterialTypeLink? MaterialType
    {
        get => GetLink<MaterialTypeLink>(ExpandLinks.MaterialType);
        set => SetLink(ExpandLinks.MaterialType, value);
    }

    public IEnumerable<MaterialCodeMatLink>? MaterialCodeMats
    {
        get => GetLink<IEnumerable<MaterialCodeMatLink>>(ExpandLinks.MaterialCodeMats);
        set => SetLink(ExpandLinks.MaterialCodeMats, value);
    }

    public IEnumerable<int>? MaterialCodeIdList
    {
        get => GetLink<IEnumerable<int>>(ExpandLinks.MaterialCodeIdList);
        set => SetLink(ExpandLinks.MaterialCodeIdList, value);
    }
    
    #endregion

    #region creation + disposing

    public MaterialLink() { }

    #endregion

    #region expand

    /// <summary>
    /// Each flag is a separate bit, so flags can be combined. For example, MaterialType |
    /// MaterialCodeIdList is 1 | 4 = 5, and All is 7.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0,
        MaterialType = 1 << 0,
        MaterialCodeMats = 1 << 1,
        MaterialCodeIdList = 1 << 2,
        All = None | MaterialType | MaterialCodeMats | MaterialCodeIdList
    }

    #endregion

}
