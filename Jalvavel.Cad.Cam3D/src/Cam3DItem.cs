/*
 * Provides an observable collection that keeps parent links and integer IDs for its children.
 * Inserting an item gives it the collection's next ID and makes the collection its parent.
 * Removing an item clears its parent. After each change that is not suppressed, the next ID is
 * recomputed from the current children. Items find their root model by following their parent
 * links upward.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text.Json.Serialization;
using Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Cam3D;

[DebuggerDisplay($"ID={{{nameof(Id)}}} | {{{nameof(GetType)}().{nameof(Type.Name)}}} [Count={{{nameof(Count)}}}]")]
public partial class Cam3DItem<T> : ObservableCollection<T>, IEquatable<T>, ICam3DItem
    where T : ICam3DItem
{
    private bool _suppressCollectionChanged;
    private int _nextId;
    private int _id;
    /// <summary>
    /// Created once in the constructor and never replaced.
    /// </summary>
    private readonly Metadata _metadata;
    private ICam3DItem? _parent;
    /// <summary>
    /// When false, inserted items keep whatever ID they already have.
    /// </summary>
    private bool _assignNextId = true;

    public int Id { get => _id; set => _id = value; }

    [JsonIgnore]
    public Metadata Metadata => _metadata;

    [JsonIgnore]
    public ICam3DItem? Parent
    {
        get => _parent;
        set => _parent = value;
    }

    [JsonIgnore]
    public Cam3D? Cam3D =>
        Parent is null
        ? null
        : Parent as Cam3D
          ?? Parent.Cam3D;

    public Cam3DItem()
    {
        // -1 marks an item that has not yet been given an ID by a parent collection.
        this.Id = -1;
        this.Parent = null;
        this._metadata = new Metadata();
    }

    public void Remove(int id)
    {
        // Does nothing when no child has that ID.
        var item = this.GetById(id);
        if (item != null)
            this.Remove(item);
    }

    public void SortById()
    {
        // OrderBy returns a new sequence, which is then written back into the collection.
        ApplyOrder(this.OrderBy(itemCam3D => itemCam3D.Id).ToList());
    }

    public void SortByIdDescending()
    {
        ApplyOrder(this.OrderByDescending(itemCam3D => itemCam3D.Id).ToList());
    }

    /// <summary>
    /// Writes straight into Items and bypasses SetItem, so IDs and parents stay as they are. A
    /// single Reset event then replaces the per-slot events.
    /// </summary>
    private void ApplyOrder(List<T> sorted)
    {
        for (var i = 0; i < sorted.Count; i++)
            Items[i] = sorted[i];
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    protected override void SetItem(int index, T item)
    {
        var oldValue = this[index];
        ClearOldValue(oldValue);
        SetItemParent(item);
        // Overwrites any ID that SetItemParent gave, so the replacement takes the ID of the slot
        // it fills. For example, replacing the item with ID 3 gives the new item ID 3.
        item!.Id = this[index].Id;
        base.SetItem(index, item);
    }

    protected override void InsertItem(int index, T item)
    {
        SetItemParent(item);
        base.InsertItem(index, item);
    }

    protected override void RemoveItem(int index)
    {
        ClearOldValue(this[index]);
        base.RemoveItem(index);
    }

    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
        if (!_suppressCollectionChanged)
        {
            // The next ID is one above the current maximum, so children with IDs 0, 2 and 5 give
            // 6, and an empty collection gives 0. While changes are suppressed, this value is not
            // refreshed and no event is raised.
            _nextId = this.Count == 0
                ? 0
                : this.Select(it => it.Id).Max(id => id) + 1;
            base.OnCollectionChanged(e);
        }
    }

    private void SetItemParent(T item)
    {
        // Uses the value computed after the previous change, because the count changes only after
        // this call.
        if (_assignNextId)
            item.Id = _nextId;
        item.Parent = this;
    }

    private void ClearOldValue(T item)
    {
        item.Parent = null;
    }

    public static bool operator ==(Cam3DItem<T>? left, Cam3DItem<T>? right)
    {
        // Two nulls are equal. A null left side is never equal to a non-null right side.
        return left is not null && left.Equals(right) || right is null && left is null;
    }

    public static bool operator !=(Cam3DItem<T>? left, Cam3DItem<T>? right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Subclasses must override this; the base version always throws.
    /// </summary>
    public virtual bool Equals(T? other)
    {
        throw new NotImplementedException(
            $"Error in {nameof(Equals)} -> {nameof(other)} -> {other?.GetType()} -> {nameof(other.GetType)}");
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    private void AddWithoutHandle(T item)
    {
        SetItemParent(item);
        base.Add(item);
    }
}
