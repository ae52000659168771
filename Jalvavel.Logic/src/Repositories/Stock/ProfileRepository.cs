/*
 * Decides whether a leftover piece of a stock profile counts as reusable and passes profile
 * lookups through to the base-info provider. For bars, IsReusable looks for a minimum reusable
 * length in three places in order: the profile's own scrap length, then a matching entry in the
 * company's scrap table (GetProfileCategoryMaxScrapValue), then the company's scrap parameters.
 * Plates are handed off entirely to the provider. The scrap-parameter fields are shared state that
 * only ReadParameters fills, right before they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;

namespace Jalvavel.Logic.Repositories.Stock
{
    internal class ProfileRepository : RepositoryBase, IProfileRepository
    {
        private bool disposedValue;
        private IBaseInfosProvider baseInfosProvider;
        private ICompanyProvider companyProvider;

        /// <summary>
        /// Hold the company scrap settings; they are valid only after ReadParameters has run for
        /// the company being checked.
        /// </summary>
        private ScrapType paramScrapType;
        private double paramScrapLength;
        private double paramScrapPercentage;

        public ProfileRepository(IBaseInfosProvider baseInfosProvider, ICompanyProvider companyProvider)
        {
            this.baseInfosProvider = baseInfosProvider;
            this.companyProvider = companyProvider;
        }

        private void ReadParameters(int cpyId)
        {
            // The parameters are loaded first so that the property reads below return the
            // company's stored values.
            SpConfiguration.Value.GetCompanyConfiguration(cpyId).LoadParameters(SpParamConst.SCRAP_TYPE, SpParamConst.SCRAP_LENGTH, SpParamConst.SCRAP_PERCENTAGE);

            paramScrapType = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ScrapType;
            paramScrapLength = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ScrapLength;
            paramScrapPercentage = SpConfiguration.Value.GetCompanyConfiguration(cpyId).ScrapPercentage;
        }

        public List<IProfile> GetProfiles()
        {
            return baseInfosProvider.GetProfiles();
        }

        public bool IsReusable(int companyId, int profileId, double? length, double? width, double? mainBarLength)
        {
            IProfile profile = baseInfosProvider.GetProfile(profileId);

            // Plates are judged on both length and width by the provider, so none of the
            // bar-length logic below applies to them.
            if (profile.Category.IsPlate())
            {
                return baseInfosProvider.IsPlateOffcutReusable(companyId, length.GetValueOrDefault(), width.GetValueOrDefault(), profile.A);
            }

            // A null profile scrap length becomes 0 and is treated the same as "not set", so the
            // lookup falls through to the scrap table.
            double? profileScrapLength = profile.ScrapLength;
            double num = profileScrapLength.GetValueOrDefault();

            if (num == 0.0)
            {
                num = GetProfileCategoryMaxScrapValue(companyId, profile);

                // Every length comparison also needs length.HasValue, so a missing length is never
                // reusable, even against a threshold of 0.
                if (num != 0.0)
                    return length.GetValueOrDefault() >= num && length.HasValue;

                // Company parameters are the last fallback and are read only when neither the
                // profile nor the scrap table gives a non-zero threshold.
                ReadParameters(companyId);

                if (paramScrapType == ScrapType.ByDefaultLength)
                    return length.GetValueOrDefault() >= paramScrapLength && length.HasValue;

                // mainBarLength must have a value here because .Value is read. For example, a 6000
                // bar with a 10 percent setting gives a threshold of 600.
                if (paramScrapType == ScrapType.BottomBarPercentage)
                    return length.GetValueOrDefault() >= (double)mainBarLength.Value * (double)paramScrapPercentage / 100.0 && length.HasValue;

                // Any other scrap type is an unsupported configuration and fails loudly rather
                // than guessing.
                throw new InvalidOperationException();
            }

            return length.GetValueOrDefault() >= num && length.HasValue;
        }

        /// <summary>
        /// Searches the company scrap table with widening criteria and returns the first positive
        /// length found, or 0.0 if nothing matches or the table is null or empty.
        /// </summary>
        public double GetProfileCategoryMaxScrapValue(int companyId, IProfile profile)
        {
           
            var scraps = baseInfosProvider.GetScraps(companyId );
           
            if (scraps != null && scraps.Any())
            {
                int num = 0;

                // The third test below ignores the pass number, so a full match (category, prefix
                // and dimensions) can return on any pass, and passes 0 and 1 behave the same. Pass
                // 2 also accepts a category-plus-prefix match, and pass 3 accepts a category-only
                // match. Those two fallbacks only succeed when ScrapLength is greater than 0.
                while (num <= 3)
                {
                    foreach (IScrap scrap in scraps)
                    {
                        if (profile.Category == scrap.Category && num == 3)
                        {
                            if (scrap.ScrapLength != null && scrap.ScrapLength > 0.0)
                                return (double)scrap.ScrapLength.Value;
                        }

                        if (profile.Category == scrap.Category && CheckProfilePrefix(profile.Name, scrap != null ? scrap.Prefix : null) && num == 2)
                        {
                            if (scrap.ScrapLength != null && scrap.ScrapLength > 0.0)
                                return (double)scrap.ScrapLength.Value;
                        }

                        // A full match returns its length even when that length is null or 0, and
                        // a returned 0 sends IsReusable on to the company parameters.
                        if (profile.Category == scrap.Category && CheckProfilePrefix(profile.Name, scrap != null ? scrap.Prefix : null) && CheckProfilDimension(scrap, profile))
                        {
                            return !scrap.ScrapLength.HasValue ? 0.0 : scrap.ScrapLength.Value;
                        }
                    }

                    ++num;
                }

            }

            return 0.0;
        }

      

        /// <summary>
        /// Splits the comma-separated prefixes and checks, case-sensitively, whether the name
        /// starts with any of them. For example, "HE,IP" matches "IPE200" through "IP". An empty
        /// segment such as the one in "HE," matches every name.
        /// </summary>
        public static bool CheckProfilePrefix(string profilName, string ProfilePrefixe)
        {
            if (ProfilePrefixe != null && ProfilePrefixe.Length > 0)
            {
                string[] strArray = ProfilePrefixe.Split(',');

                for (int index = 0; index < strArray.Length; ++index)
                {
                    // The length guard stops Substring from throwing when a prefix is longer than
                    // the name.
                    if (strArray[index].Length <= profilName.Length && profilName.Substring(0, strArray[index].Length) == strArray[index])
                        return true;
                }
            }
            return false;
        }

        public static bool CheckProfilDimension(IScrap scrap, IProfile profile)
        {
            // Each group of categories checks a different set of dimensions against the scrap's
            // min/max pairs. Categories that are not listed never match on dimensions.
            switch (profile.Category)
            {
                case (Profile_Category)65:
                case (Profile_Category)66:
                case (Profile_Category)67:
                case (Profile_Category)72:
                case (Profile_Category)80:
                case (Profile_Category)84:
                case (Profile_Category)85:
                case (Profile_Category)86:
                case (Profile_Category)90:
                    if (CheckDim(profile.H.ZeroSiNull(), scrap.H1.ZeroSiNull(), scrap.H2.ZeroSiNull()) && CheckDim(profile.B.ZeroSiNull(), scrap.B1.ZeroSiNull(), scrap.B2.ZeroSiNull()) && (CheckDim(profile.A.ZeroSiNull(), scrap.A1.ZeroSiNull(), scrap.A2.ZeroSiNull()) && CheckDim(profile.E.ZeroSiNull(), scrap.E1.ZeroSiNull(), scrap.E2.ZeroSiNull())))
                        return true;
                    else
                        return false;
                case (Profile_Category)49:
                case (Profile_Category)50:
                case (Profile_Category)51:
                case (Profile_Category)52:
                case (Profile_Category)68:
                case (Profile_Category)69:
                case (Profile_Category)73:
                case (Profile_Category)74:
                case (Profile_Category)75:
                case (Profile_Category)76:
                case (Profile_Category)77:
                case (Profile_Category)78:
                case (Profile_Category)79:
                case (Profile_Category)87:
                    if (CheckDim(profile.H.ZeroSiNull(), scrap.H1.ZeroSiNull(), scrap.H2.ZeroSiNull()) && CheckDim(profile.B.ZeroSiNull(), scrap.B1.ZeroSiNull(), scrap.B2.ZeroSiNull()) && CheckDim(profile.A.ZeroSiNull(), scrap.A1.ZeroSiNull(), scrap.A2.ZeroSiNull()))
                        return true;
                    else
                        return false;
                case (Profile_Category)48:
                case (Profile_Category)55:
                case (Profile_Category)56:
                case (Profile_Category)70:
                case (Profile_Category)89:
                    if (CheckDim(profile.H.ZeroSiNull(), scrap.H1.ZeroSiNull(), scrap.H2.ZeroSiNull()) && CheckDim(profile.A.ZeroSiNull(), scrap.A1.ZeroSiNull(), scrap.A2.ZeroSiNull()))
                        return true;
                    else
                        return false;
                case (Profile_Category)71:
                    return CheckDim(profile.H.ZeroSiNull(), scrap.H1.ZeroSiNull(), scrap.H2.ZeroSiNull());
                case (Profile_Category)53:
                case (Profile_Category)54:
                case (Profile_Category)82:
                    return CheckDim(profile.A.ZeroSiNull(), scrap.A1.ZeroSiNull(), scrap.A2.ZeroSiNull());
                case (Profile_Category)81:
                case (Profile_Category)83:
                case (Profile_Category)88:
                    // These categories match without any dimension check.
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The range is half-open: with min 100 and max 200, 100 passes but 200 fails. If both
        /// bounds are 0, no value passes.
        /// </summary>
        public static bool CheckDim(double dimProfilValue, double minValue, double maxValue)
        {
            return minValue <= dimProfilValue && dimProfilValue < maxValue;
        }
        public List<IProfile> GetProfilesOfDefaultStockUnit()
        {
            return baseInfosProvider.GetProfilesOfDefaultStockUnit();
        }

        public List<IProfile> GetProfilesForUnit(int unitId)
        {
            return baseInfosProvider.GetProfilesForUnit(unitId);
        }
        public (IProfile, IProfile) GetProfileWithEquality(int profileId)
        {
            return baseInfosProvider.GetProfileWithEquality(profileId);
        }

        /// <summary>
        /// Only records that disposal happened, so repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposedValue)
                return;
            disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            // Tells the runtime that no finalizer work is needed for this instance.
            GC.SuppressFinalize(this);
        }
    }
}
