/*
 * Read-only pair of a name and a column id, both set once by the constructor.
 */
namespace NormeLin
{
    public class TabNameAndColId : ITabNameAndColId
    {
        public string Name { get; }
        public string ColId { get; }
        public TabNameAndColId(string name, string colId)
        {
            this.Name = name;
            this.ColId = colId;
        }
    }
}
