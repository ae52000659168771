/*
 * Holds a set of license definitions and offers lookups by name, Id, value and category, plus
 * filtered views built from the same backing list. UpdateFromServer first clears each definition's
 * server info and then attaches each incoming LicenseInfo to the definition whose Name matches its
 * FeatureName, which the ServerLicenses view then reflects.
 */
namespace ObvaTec.Licensing;

using System.Collections.Generic;
using System.Linq;

using ObvaTec.Enums;

public class ApplicationLicenses
{
    public List<int> LicenseIds => _applicationLicenses.Select(f => f.Id).ToList();
    public List<string> LicenseNames => _applicationLicenses.Select(f => f.Name).ToList();
    public List<LicenseValue> LicenseValues => _applicationLicenses.Select(f => f.Value).ToList();

    private List<ApplicationLicense> _applicationLicenses = [];

    private const int MinLicenseId = 0;
    private const int MaxLicenseId = 100;

    /// <summary>
    /// Name matching ignores case, and with duplicate names the first one in list order wins;
    /// UpdateFromServer relies on this same lookup.
    /// </summary>
    public ApplicationLicense? this[string name] => _applicationLicenses.FirstOrDefault(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Matches the effective Id, so a definition with CustomId 7 is found by 7 and not by its
    /// Value.
    /// </summary>
    public ApplicationLicense? this[int id] => _applicationLicenses.FirstOrDefault(f => f.Id == id);
    public ApplicationLicense? this[LicenseValue value] => _applicationLicenses.FirstOrDefault(f => f.Value == value);

    public List<ApplicationLicense> this[LicenseCategory category] => _applicationLicenses.Where(f => f.Category == category).ToList();

    /// <summary>
    /// Returns the backing list itself, while the other views build a new list on each access.
    /// </summary>
    public List<ApplicationLicense> AllLicenses => _applicationLicenses;
    public List<ApplicationLicense> AvailableLicenses => this._applicationLicenses.Where(f => f.IsObsolete == false && f.Category != LicenseCategory.Special).ToList();
    public List<ApplicationLicense> ObsoleteLicenses => this._applicationLicenses.Where(f => f.IsObsolete==true).ToList();
    public List<ApplicationLicense> SpecialLicenses => this._applicationLicenses.Where(f => f.Category == LicenseCategory.Special).ToList();
    /// <summary>
    /// Both bounds are exclusive: of the available definitions only Ids 1 through 99 qualify, so Id
    /// 0 or 100 is left out.
    /// </summary>
    public List<ApplicationLicense> Licenses => this.AvailableLicenses.Where(f => f.Id > MinLicenseId && f.Id < MaxLicenseId).ToList();
    public List<ApplicationLicense> ServerLicenses => this.Licenses.Where(f => f.LicenseInfo is not null).ToList();

    public ApplicationLicenses()
    {

    }

    /// <summary>
    /// Applies server license state to matching definitions.
    /// </summary>
    public void UpdateFromServer(List<LicenseInfo> licenseInfos)
    {
        // Resets first so definitions missing from this update end up with no server info, even
        // when the incoming list is null or empty.
        foreach (var dto in _applicationLicenses)
        {
            LicenseInfo? licenseInfo = null;
            dto.SetLicenseInfo(licenseInfo!);
        }

        if (licenseInfos == null || licenseInfos.Count <= 0)
        {
            return;
        }


        foreach (var licenceInfo in licenseInfos)
        {
            // An info whose FeatureName matches no definition is skipped; if two infos share a
            // name, the later one overwrites the earlier.
            ApplicationLicense? match = this[licenceInfo.FeatureName];
            match?.SetLicenseInfo(licenceInfo);
        }
    }
}
