namespace Jalvavel.Cad.Cam3D;

public partial class Cam3DItem<T>
{
    /// <summary>
    /// Adds the items in their order; each takes the next id, as with Add.
    /// </summary>
    public void AddRange(IEnumerable<T> items)
    {
        // The source may be this collection's own sibling being refilled, so it is read first.
        foreach (var item in items.ToList())
            this.Add(item);
    }

    /// <summary>
    /// Returns the item with the given id, or the default when the id is null or not found.
    /// </summary>
    public T? GetById(int? id)
    {
        if (id is null)
            return default;

        return this.FirstOrDefault(item => item.Id == id.Value);
    }
}
