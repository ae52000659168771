// The edit-control interface of another version, written from its caller (053's manual feedback screen maps each tab to the search boxes and check boxes that are its default edit controls); it holds no member, as nothing calls one.
namespace ElnoRa.Data
{
    public interface IEditControl
    {
    }
}
