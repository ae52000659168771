/*
 * Declares disposable read access to profiles. It can list all profiles, those of the default
 * stock unit or those of a given unit, return a pair of profiles for one id, and run a reusability
 * check by company, profile and optional dimensions.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Repositories.Stock
{
    internal interface IProfileRepository : IDisposable
    {
        List<IProfile> GetProfiles();
        bool IsReusable(int companyId, int profileId, double? length, double? width, double? mainBarLength);
        List<IProfile> GetProfilesOfDefaultStockUnit();

        List<IProfile> GetProfilesForUnit(int unitId);

        (IProfile, IProfile) GetProfileWithEquality(int profileId);
    }
}
