// Stand-in for DevComponents.Schedule.Model.Owner of the DevComponents DotNetBar schedule library
// (not served by any registry): a person or resource whose entries a calendar shows.
namespace DevComponents.Schedule.Model
{
    public class Owner
    {
        public string Key { get; set; }

        public string DisplayName { get; set; }
    }
}
