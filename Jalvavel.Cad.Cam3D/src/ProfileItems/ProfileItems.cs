/*
 * A Cam3DItem collection of ProfileItem entries with only a default constructor.
 */
namespace Jalvavel.Cad.Cam3D.ProfileItems;

public class ProfileItems :  Cam3DItem<ProfileItem>
{
    public ProfileItems() { }
}
