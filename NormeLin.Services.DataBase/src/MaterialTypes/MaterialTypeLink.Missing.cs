namespace NormeLin.Services.DataBase.MaterialTypes;

public partial class MaterialTypeLink
{
    /// <summary>
    /// A material type carries no additional properties; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum AdditionalProperties
    {
        None = 0
    }

    /// <summary>
    /// A material type has no links to expand; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0
    }
}

/// <summary>
/// Whether a link stands for a stored item (written here: the material-type save names it; no part held it).
/// </summary>
public enum LinkEnum
{
    Unloaded = 0, // chosen
    Loaded = 1, // chosen
}

public partial class MaterialTypeLink
{
    /// <summary>
    /// Written here: a link with an id above zero stands for a stored material type, any other is not loaded (new).
    /// </summary>
    public LinkEnum Link => Id > 0 ? LinkEnum.Loaded : LinkEnum.Unloaded;
}

/// <summary>
/// Written here: the helpers the material-type save calls on its list and links, which no part held.
/// </summary>
internal static class MaterialTypeLinkExtensions
{
    public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
    {
        foreach (var item in items)
            action(item);
    }

    /// <summary>
    /// Adds the link's id to the ids to load when updates are allowed and the link stands for a stored item.
    /// </summary>
    public static void ValidId(this MaterialTypeLink link, ref HashSet<int> idsToLoad, bool isUpdateAllowed)
    {
        if (isUpdateAllowed && link.Id > 0)
            idsToLoad.Add(link.Id.Value);
    }
}
