/*
 * Models a SQL Server release as a pair of edition and service-pack enum values, available only as
 * a fixed set of static instances because the constructor is private. The Version property turns
 * each pair into a System.Version, and that number drives ordering. CompareTo compares those
 * numbers, and the comparison operators build on Equals and CompareTo with explicit null handling.
 * FromVersion sorts the instances from GetVersionList with CompareTo to map any version number to
 * the highest known release at or below it. Equality and hashing look only at the edition and
 * pack, and ToString builds a readable label from the same pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace NormeLin
{



    /// <summary>
    /// Represents the version number of the server and the version number of commonly used databases.
    /// </summary>
    public class MsSqlVersion: IComparable
    {
        #region 内部属性

        /// <summary>
        /// The initializer is always overwritten by the only constructor, so each instance's
        /// edition comes from its constructor argument. The field is never reassigned after
        /// construction, which keeps Equals and GetHashCode stable for an instance.
        /// </summary>
        private MsSqlEdition mEdition = MsSqlEdition.SqlServer2000;

        #endregion


        #region 内在属性

        /// <summary>
        /// Get version branch.
        /// </summary>
        public MsSqlEdition Edition
        {
            get { return mEdition; }
        }


        /// <summary>
        /// Set once in the constructor and defaults to None when the caller omits it. Only SP1 to
        /// SP4 change Version, ToString and GetHashCode; any other value falls to their default
        /// branches.
        /// </summary>
        private MsSqlServicePack mServicePack;

        /// <summary>
        /// Get service pack.
        /// </summary>
        public MsSqlServicePack ServicePack
        {
            get { return mServicePack; }
        }

        /// <summary>
        /// 获得具体版本号
        /// </summary>
        public Version Version
        {
            get
            {
                // An edition with no case here reaches the default and throws
                // InvalidOperationException. That exception also surfaces from CompareTo, from the
                // sort in FromVersion and from the ordering operators for that instance. A new
                // edition therefore needs a case here, as well as in ToString and GetHashCode.
                switch (mEdition)
                {
                    case MsSqlEdition.SqlServer7:
                        switch (mServicePack)
                        {
                            case MsSqlServicePack.SP1:
                                return new Version(7, 0, 699);
                            case MsSqlServicePack.SP2:
                                return new Version(7, 0, 842);
                            case MsSqlServicePack.SP3:
                                return new Version(7, 0, 961);
                            case MsSqlServicePack.SP4:
                                return new Version(7, 0, 1063);
                            default:
                                // This is the fallback for None or for any pack not listed above;
                                // the same pattern ends each nested switch.
                                return new Version(7, 0, 0);
                        }

                    case MsSqlEdition.SqlServer2000:
                        switch (mServicePack)
                        {
                            case MsSqlServicePack.SP1:
                                return new Version(8, 0, 384);
                            case MsSqlServicePack.SP2:
                                return new Version(8, 0, 532);
                            case MsSqlServicePack.SP3:
                                return new Version(8, 0, 760);
                            case MsSqlServicePack.SP4:
                                return new Version(8, 0, 2039);
                            default:
                                return new Version(8, 0, 0);
                        }

                    case MsSqlEdition.SqlServer2005:
                        switch (mServicePack)
                        {
                            case MsSqlServicePack.SP1:
                                return new Version(9, 0, 2047);
                            case MsSqlServicePack.SP2:
                                return new Version(9, 0, 3042);
                            case MsSqlServicePack.SP3:
                                return new Version(9, 0, 4035);
                            case MsSqlServicePack.SP4:
                                return new Version(9, 0, 5000);
                            default:
                                return new Version(9, 0, 0, 0);
                        }

                    case MsSqlEdition.SqlServer2008:
                        switch (mServicePack)
                        {
                            case MsSqlServicePack.SP1:
                                return new Version(10, 0, 2531, 0);
                            case MsSqlServicePack.SP2:
                                return new Version(10, 0, 4000, 0);
                            case MsSqlServicePack.SP3:
                                return new Version(10, 0, 5500, 0);
                            case MsSqlServicePack.SP4:
                                return new Version(10, 0, 6000, 29);
                            default:
                                return new Version(10, 0, 0, 0);
                        }

                    // 2008 R2 shares major 10 with 2008 and is kept above it by minor 50. For
                    // example, SqlServer2008Sp4 at 10.0.6000.29 still sorts below SqlServer2008R2
                    // at 10.50.0.0.
                    case MsSqlEdition.SqlServer2008R2:
                        switch (mServicePack)
                        {
                            case MsSqlServicePack.SP1:
                                return new Version(10, 50, 2500, 0);
                            case MsSqlServicePack.SP2:
                                return new Version(10, 50, 4000, 0);
                            case MsSqlServicePack.SP3:
                                // SP3 is the last pack handled for 2008 R2, matching the
                                // predefined instances; SP4 falls to the default.
                                return new Version(10, 50, 6000, 34);
                           
                            default:
                                return new Version(10, 50, 0, 0);
                        }

                    case MsSqlEdition.SqlServer2012:
                        switch (mServicePack)
                        {
                            case MsSqlServicePack.SP1:
                                return new Version(11, 0, 3000, 0);
                            case MsSqlServicePack.SP2:
                                return new Version(11, 0, 5058, 0);
                            case MsSqlServicePack.SP3:
                                return new Version(11, 0, 6020, 0);

                            case MsSqlServicePack.SP4:
                                return new Version(11, 0, 7001, 0);
                            default:
                                return new Version(11, 0, 0, 0);
                        }

                    // Only SP1 and SP2 are distinguished for 2014; SP3 and SP4 take the base
                    // number.
                    case MsSqlEdition.SqlServer2014:
                        switch (mServicePack)
                        {
                            case MsSqlServicePack.SP1:
                                return new Version(12, 0, 4100);
                            case MsSqlServicePack.SP2:
                                return new Version(12, 0, 5000);
                            default:
                                return new Version(12, 0, 0, 0);
                        }

                    // For 2016 only SP1 yields a distinct number; every other pack returns the
                    // base number.
                    case MsSqlEdition.SqlServer2016:
                        if (mServicePack == MsSqlServicePack.SP1)
                            return new Version(13, 0, 4001);

                        return new Version(13, 0, 0, 0);

                    // 2017, 2019 and 2025 ignore the service pack entirely and return their base
                    // number whatever pack is set.
                    case MsSqlEdition.SqlServer2017:
                        return new Version(14, 0, 0, 0);

                    case MsSqlEdition.SqlServer2019:
                        return new Version(15, 0, 0, 0);

                    // These SP1 to SP4 values are the numbers used by the SqlServer2022Cu1 to Cu4
                    // instances, since those are built with the pack enum. The no-pack base here
                    // has build 1000 rather than 0, so it still sorts below all four.
                    case MsSqlEdition.SqlServer2022:
                        switch (mServicePack)
                        {
                            case MsSqlServicePack.SP1:
                                return new Version(16, 0, 4003);
                            case MsSqlServicePack.SP2:
                                return new Version(16, 0, 4015);
                            case MsSqlServicePack.SP3:
                                return new Version(16, 0, 4025);                           
                            case MsSqlServicePack.SP4:
                                return new Version(16, 0, 4035);
                            default:
                                return new Version(16, 0, 1000);
                        }
                    case MsSqlEdition.SqlServer2025:
                        return new Version(17, 0, 0, 0);
                    default:
                        throw new InvalidOperationException("Please Add  SqlServer Version Number Logic");
                }
            }
        }


        #endregion


        #region Construct

        /// <summary>
        /// Because this constructor is private, the static readonly fields are the complete set of
        /// instances. Callers obtain them by field, through GetVersionList or through FromVersion,
        /// and never construct new ones.
        /// </summary>
        private MsSqlVersion(MsSqlEdition edition, MsSqlServicePack appendix = MsSqlServicePack.None)
        {
            mEdition = edition;
            mServicePack = appendix;
        }

        #endregion


        #region Version Constance Define
        #region 7.0

        /// <summary>
        /// 7.0 
        /// </summary>
        public static readonly MsSqlVersion SqlServer7 = new(MsSqlEdition.SqlServer7);

        /// <summary>
        /// 7.0 with SP1
        /// </summary>
        public static readonly MsSqlVersion SqlServer7Sp1 = new(MsSqlEdition.SqlServer7, MsSqlServicePack.SP1);

        /// <summary>
        /// 7.0 with SP2
        /// </summary>
        public static readonly MsSqlVersion SqlServer7Sp2 = new(MsSqlEdition.SqlServer7, MsSqlServicePack.SP2);

        /// <summary>
        /// 7.0 with SP3
        /// </summary>
        public static readonly MsSqlVersion SqlServer7Sp3 = new(MsSqlEdition.SqlServer7, MsSqlServicePack.SP3);

        /// <summary>
        /// 7.0 with SP4
        /// </summary>
        public static readonly MsSqlVersion SqlServer7Sp4 = new(MsSqlEdition.SqlServer7, MsSqlServicePack.SP4);

        #endregion
        #region 2000

        /// <summary>
        /// 2000
        /// </summary>
        public static readonly MsSqlVersion SqlServer2000 = new(MsSqlEdition.SqlServer2000);

        /// <summary>
        /// 2000 with SP1
        /// </summary>
        public static readonly MsSqlVersion SqlServer2000Sp1 = new(MsSqlEdition.SqlServer2000, MsSqlServicePack.SP1);

        /// <summary>
        /// 2000 with SP2
        /// </summary>
        public static readonly MsSqlVersion SqlServer2000Sp2 = new(MsSqlEdition.SqlServer2000, MsSqlServicePack.SP2);

        /// <summary>
        /// 2000 with SP3
        /// </summary>
        public static readonly MsSqlVersion SqlServer2000Sp3 = new(MsSqlEdition.SqlServer2000, MsSqlServicePack.SP3);

        /// <summary>
        /// 2000 with SP4
        /// </summary>
        public static readonly MsSqlVersion SqlServer2000Sp4 = new(MsSqlEdition.SqlServer2000, MsSqlServicePack.SP4);

        #endregion
        #region 2005

        /// <summary>
        /// 2005
        /// </summary>
        public static readonly MsSqlVersion SqlServer2005 = new(MsSqlEdition.SqlServer2005);

        /// <summary>
        /// 2005 with SP1
        /// </summary>
        public static readonly MsSqlVersion SqlServer2005Sp1 = new(MsSqlEdition.SqlServer2005, MsSqlServicePack.SP1);

        /// <summary>
        /// 2005 with SP2
        /// </summary>
        public static readonly MsSqlVersion SqlServer2005Sp2 = new(MsSqlEdition.SqlServer2005, MsSqlServicePack.SP2);

        /// <summary>
        /// 2005 with SP3
        /// </summary>
        public static readonly MsSqlVersion SqlServer2005Sp3 = new(MsSqlEdition.SqlServer2005, MsSqlServicePack.SP3);

        /// <summary>
        /// 2005 with SP4
        /// </summary>
        public static readonly MsSqlVersion SqlServer2005Sp4 = new(MsSqlEdition.SqlServer2005, MsSqlServicePack.SP4);
        #endregion
        #region 2008

        /// <summary>
        /// 2008
        /// </summary>
        public static readonly MsSqlVersion SqlServer2008 = new(MsSqlEdition.SqlServer2008);

        /// <summary>
        /// 2008 with SP1
        /// </summary>
        public static readonly MsSqlVersion SqlServer2008Sp1 = new(MsSqlEdition.SqlServer2008, MsSqlServicePack.SP1);

        /// <summary>
        /// 2008 with SP2
        /// </summary>
        public static readonly MsSqlVersion SqlServer2008Sp2 = new(MsSqlEdition.SqlServer2008, MsSqlServicePack.SP2);

        /// <summary>
        /// 2008 with SP3
        /// </summary>
        public static readonly MsSqlVersion SqlServer2008Sp3 = new(MsSqlEdition.SqlServer2008, MsSqlServicePack.SP3);

        /// <summary>
        /// 2008 with SP4
        /// </summary>
        public static readonly MsSqlVersion SqlServer2008Sp4 = new(MsSqlEdition.SqlServer2008, MsSqlServicePack.SP4);
        #endregion
        #region 2008R2

        /// <summary>
        /// 2008R2
        /// </summary>
        public static readonly MsSqlVersion SqlServer2008R2 = new(MsSqlEdition.SqlServer2008R2);

        /// <summary>
        /// 2008R2 with SP1
        /// </summary>
        public static readonly MsSqlVersion SqlServer2008R2Sp1 = new(MsSqlEdition.SqlServer2008R2, MsSqlServicePack.SP1);

        /// <summary>
        /// 2008R2 with SP2
        /// </summary>
        public static readonly MsSqlVersion SqlServer2008R2Sp2 = new(MsSqlEdition.SqlServer2008R2, MsSqlServicePack.SP2);

        /// <summary>
        /// 2008R2 with SP3
        /// </summary>
        public static readonly MsSqlVersion SqlServer2008R2Sp3 = new(MsSqlEdition.SqlServer2008R2, MsSqlServicePack.SP3);

        #endregion
        #region 2012

        /// <summary>
        /// 2012
        /// </summary>
        public static readonly MsSqlVersion SqlServer2012 = new(MsSqlEdition.SqlServer2012);

        /// <summary>
        /// 2012 with SP1
        /// </summary>
        public static readonly MsSqlVersion SqlServer2012Sp1 = new(MsSqlEdition.SqlServer2012, MsSqlServicePack.SP1);

        /// <summary>
        /// 2012 with SP2
        /// </summary>
        public static readonly MsSqlVersion SqlServer2012Sp2 = new(MsSqlEdition.SqlServer2012, MsSqlServicePack.SP2);

        /// <summary>
        /// 2012 with SP3
        /// </summary>
        public static readonly MsSqlVersion SqlServer2012Sp3 = new(MsSqlEdition.SqlServer2012, MsSqlServicePack.SP3);
        #endregion
        #region 2014

        /// <summary>
        /// 2014
        /// </summary>
        public static readonly MsSqlVersion SqlServer2014 = new(MsSqlEdition.SqlServer2014);

        /// <summary>
        /// 2014 with SP1
        /// </summary>
        public static readonly MsSqlVersion SqlServer2014Sp1 = new(MsSqlEdition.SqlServer2014, MsSqlServicePack.SP1);
        #endregion
        #region 2016

        /// <summary>
        /// 2016
        /// </summary>
        public static readonly MsSqlVersion SqlServer2016 = new(MsSqlEdition.SqlServer2016);
        #endregion
        #region 2017

        /// <summary>
        /// 2017
        /// </summary>
        public static readonly MsSqlVersion SqlServer2017 = new(MsSqlEdition.SqlServer2017);
        #endregion
        #region 2019

        /// <summary>
        /// 2019
        /// </summary>
        public static readonly MsSqlVersion SqlServer2019 = new(MsSqlEdition.SqlServer2019);
        #endregion
        #region 2022

        /// <summary>
        /// 2022
        /// </summary>
        public static readonly MsSqlVersion SqlServer2022 = new(MsSqlEdition.SqlServer2022);

        /// <summary>
        /// Cu 1
        /// </summary>
        public static readonly MsSqlVersion SqlServer2022Cu1 = new(MsSqlEdition.SqlServer2022, MsSqlServicePack.SP1);

        /// <summary>
        /// Cu 2
        /// </summary>
        public static readonly MsSqlVersion SqlServer2022Cu2 = new(MsSqlEdition.SqlServer2022, MsSqlServicePack.SP2);

        /// <summary>
        /// Cu 3
        /// </summary>
        public static readonly MsSqlVersion SqlServer2022Cu3 = new(MsSqlEdition.SqlServer2022, MsSqlServicePack.SP3);

        /// <summary>
        /// Cu 4
        /// </summary>
        public static readonly MsSqlVersion SqlServer2022Cu4 = new(MsSqlEdition.SqlServer2022, MsSqlServicePack.SP4);
        #endregion
        #region 2025

        /// <summary>
        /// 2025
        /// </summary>
        public static readonly MsSqlVersion SqlServer2025 = new(MsSqlEdition.SqlServer2025);
        #endregion
        #endregion


        #region Override Inherit Function

        /// <summary>
        /// Version To String
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Starts as null, so an edition missing from the switch below yields null. With a pack
            // it yields just the suffix, such as " SP1", because C# string concatenation treats
            // null as empty.
            string result = null;

            switch (mEdition)
            {
                case MsSqlEdition.SqlServer7:
                    result = "7.0";
                    break;
                case MsSqlEdition.SqlServer2000:
                    result = "2000";
                    break;
                case MsSqlEdition.SqlServer2005:
                    result = "2005";
                    break;
                case MsSqlEdition.SqlServer2008:
                    result = "2008";
                    break;
                case MsSqlEdition.SqlServer2008R2:
                    result = "2008 R2";
                    break;
                case MsSqlEdition.SqlServer2012:
                    result = "2012";
                    break;
                case MsSqlEdition.SqlServer2014:
                    result = "2014";
                    break;
                case MsSqlEdition.SqlServer2016:
                    result = "2016";
                    break;
                case MsSqlEdition.SqlServer2017:
                    // 2017 and 2019 get a Linux/Docker prefix, 2022 and 2025 a SqlServer prefix,
                    // and older editions only their year.
                    result = "Linux/Docker 2017";
                    break;
                case MsSqlEdition.SqlServer2019:
                    result = "Linux/Docker 2019";
                    break;
                case MsSqlEdition.SqlServer2022:
                    result = "SqlServer 2022";
                    break;
                case MsSqlEdition.SqlServer2025:
                    result = "SqlServer 2025";
                    break;
            }

            // Appends the pack suffix, while None and any other value add nothing. For example,
            // SqlServer2008R2Sp1 gives "2008 R2 SP1", and SqlServer2022Cu2, built with SP2, gives
            // "SqlServer 2022 SP2".
            switch (mServicePack)
            {
                case MsSqlServicePack.SP1:
                    result = result + " SP1";
                    break;
                case MsSqlServicePack.SP2:
                    result = result + " SP2";
                    break;
                case MsSqlServicePack.SP3:
                    result = result + " SP3";
                    break;
                case MsSqlServicePack.SP4:
                    result = result + " SP4";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Get HashCode
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same two fields that Equals checks, so equal instances always hash alike.
            // Each edition gets a distinct multiple of ten, and the pack adds 1 to 4; for example,
            // 2008 R2 with SP2 is 50 + 2 = 52. Because the pack adds at most 4, no two listed
            // edition and pack pairs collide, and an unlisted edition starts from 0.
            int result = 0;

            switch (mEdition)
            {
                case MsSqlEdition.SqlServer7:
                    result = 10;
                    break;
                case MsSqlEdition.SqlServer2000:
                    result = 20;
                    break;
                case MsSqlEdition.SqlServer2005:
                    result = 30;
                    break;
                case MsSqlEdition.SqlServer2008:
                    result = 40;
                    break;
                case MsSqlEdition.SqlServer2008R2:
                    result = 50;
                    break;
                case MsSqlEdition.SqlServer2012:
                    result = 60;
                    break;
                case MsSqlEdition.SqlServer2014:
                    result = 70;
                    break;
                case MsSqlEdition.SqlServer2016:
                    result = 80;
                    break;
                case MsSqlEdition.SqlServer2017:
                    result = 90;
                    break;
                case MsSqlEdition.SqlServer2019:
                    result = 100;
                    break;
                case MsSqlEdition.SqlServer2022:
                    result = 110;
                    break;
                case MsSqlEdition.SqlServer2025:
                    result = 120;
                    break;
            }

            switch (mServicePack)
            {
                case MsSqlServicePack.SP1:
                    result += 1;
                    break;
                case MsSqlServicePack.SP2:
                    result += 2;
                    break;
                case MsSqlServicePack.SP3:
                    result += 3;
                    break;
                case MsSqlServicePack.SP4:
                    result += 4;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Verification for the same enumeration
        /// </summary>
        public override bool Equals(object obj)
        {
            // Value equality on edition and service pack only, so two distinct references with the
            // same pair are equal. Null and any object that is not an MsSqlVersion are unequal,
            // and Version is not compared because it is derived from these two fields.
            if (obj == null)
                return false;

            if (obj is MsSqlVersion check)
            {
                if (check.Edition == Edition)
                {
                    return (check.ServicePack == ServicePack);
                }
            }

            return false;
        }
        #endregion



        /// <summary>
        /// Compare to the instance of NormeLin.MsSqlVersion.
        /// </summary>
        /// <param name="obj">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            if (obj is MsSqlVersion check)
            {
                // Using == here rather than a reference check means two instances with the same
                // pair compare as 0 before any Version is read.
                if (this == check)
                    return 0;

                if (check.Version == null)
                    return -1;

                return (Version < check.Version) ? -1 : 1;
            }

            return 1;
        }


        /// <summary>
        /// Gets the list of all the objects in this class.
        /// </summary>
        public static MsSqlVersion[] GetVersionList()
        {
            // Lists every predefined static instance, 39 in all, in declaration order, which is
            // also ascending Version order. ToArray gives each call a fresh array, so changes to
            // one result do not affect another. A new static instance must also be added here, or
            // FromVersion can never return it.
            var 版本列表
                = new List<MsSqlVersion>
                {
                    SqlServer7,
                    SqlServer7Sp1,
                    SqlServer7Sp2,
                    SqlServer7Sp3,
                    SqlServer7Sp4,

                    SqlServer2000,
                    SqlServer2000Sp1,
                    SqlServer2000Sp2,
                    SqlServer2000Sp3,
                    SqlServer2000Sp4,

                    SqlServer2005,
                    SqlServer2005Sp1,
                    SqlServer2005Sp2,
                    SqlServer2005Sp3,
                    SqlServer2005Sp4,

                    SqlServer2008,
                    SqlServer2008Sp1,
                    SqlServer2008Sp2,
                    SqlServer2008Sp3,
                    SqlServer2008Sp4,

                    SqlServer2008R2,
                    SqlServer2008R2Sp1,
                    SqlServer2008R2Sp2,
                    SqlServer2008R2Sp3,

                    SqlServer2012,
                    SqlServer2012Sp1,
                    SqlServer2012Sp2,
                    SqlServer2012Sp3,

                    SqlServer2014,
                    SqlServer2014Sp1,

                    SqlServer2016,

                    SqlServer2017,

                    SqlServer2019,

                    SqlServer2022,
                    SqlServer2022Cu1,
                    SqlServer2022Cu2,
                    SqlServer2022Cu3,
                    SqlServer2022Cu4,

                    SqlServer2025
                };

            return 版本列表.ToArray();
        }


        /// <summary>
        /// 根据一个 MS SQL Server 的版本生成 MsSqlVersion 实例
        /// 如果匹配，立即返回。如果找不到，则返回的实例是一个 null
        /// </summary>
        /// <param name="version">版本号实例</param>
        /// <param name="obj">输出一个实例</param>
        /// <returns></returns>
        public static bool FromVersion(Version version, out MsSqlVersion obj)
        {
            // Returns false with obj left null when nothing matches. That happens for any input
            // lower than 7.0.0, the lowest Version in the list.
            bool found = false;
            obj = null;

            var arrayList = new ArrayList(GetVersionList());

            // ArrayList.Sort without a comparer calls each element's IComparable.CompareTo, so the
            // order follows the computed Version values. An instance whose edition has no case in
            // Version makes this sort throw.
            arrayList.Sort();
            // Reversing puts the highest release first, so the scan below stops at the largest
            // match instead of the smallest.
            arrayList.Reverse();

            foreach (MsSqlVersion current in arrayList)
            {
                if (version >= current.Version)
                {
                    obj = current;
                    found = true;
                    break;
                }
            }

            return found;
        }


        #region Global Operators (Binary)

        #region ==

        /// <summary>
        /// Equals operator
        /// </summary>
        /// <param name="obj1">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        /// <param name="obj2">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        public static bool operator ==(MsSqlVersion obj1, MsSqlVersion obj2)
        {
            // Casting to object forces a reference comparison with null; writing obj1 == null here
            // would call this same operator and recurse without end. Two nulls are equal, exactly
            // one null is unequal, and two instances are compared by Equals on edition and pack.
            if (((object)obj1 == null) && ((object)obj2 == null))
                return true;

            if (((object)obj1 == null) && ((object)obj2 != null))
                return false;

            if (((object)obj1 != null) && ((object)obj2 == null))
                return false;

            return (obj1.Equals(obj2));
        }
        #endregion
        #region !=
        /// <summary>
        /// No equals operator
        /// </summary>
        /// <param name="obj1">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        /// <param name="obj2">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        public static bool operator !=(MsSqlVersion obj1, MsSqlVersion obj2)
        {
            // Defined as the exact negation of ==, so it follows the same null rules.
            return !(obj1 == obj2);
        }
        #endregion
        #region >
        /// <summary>
        /// Great than operator
        /// </summary>
        /// <param name="obj1">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        /// <param name="obj2">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        public static bool operator >(MsSqlVersion obj1, MsSqlVersion obj2)
        {
            // With obj1 present the result is CompareTo's sign, so any instance is greater than
            // null. With only obj2 present the test is reversed through obj2.CompareTo(obj1),
            // which returns 1 for a null argument, so null is never greater than an instance. Two
            // nulls give false.
            if ((object)obj1 != null)
            {
                if (obj1.CompareTo(obj2) > 0)
                    return true;

                return false;
            }

            if ((object)obj2 != null)
            {
                if (obj2.CompareTo(obj1) < 0)
                    return true;

                return false;
            }

            return false;
        }
        #endregion
        #region <
        /// <summary>
        /// Less than operator
        /// </summary>
        /// <param name="obj1">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        /// <param name="obj2">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        public static bool operator <(MsSqlVersion obj1, MsSqlVersion obj2)
        {
            // Mirrors the greater-than operator. An instance is never less than null because
            // CompareTo(null) returns 1. Null is less than an instance because
            // obj2.CompareTo(null) is positive, and two nulls give false.
            if ((object)obj1 != null)
            {
                if (obj1.CompareTo(obj2) < 0)
                    return true;

                return false;
            }

            if ((object)obj2 != null)
            {
                if (obj2.CompareTo(obj1) > 0)
                    return true;

                return false;
            }

            return false;
        } 
        #endregion
        #region >=
        /// <summary>
        /// Greater than or equal to operator
        /// </summary>
        /// <param name="obj1">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        /// <param name="obj2">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        public static bool operator >=(MsSqlVersion obj1, MsSqlVersion obj2)
        {
            // Two nulls count as equal and return true. Otherwise Equals is checked before
            // CompareTo, so matching edition and pack succeed directly. With one null side,
            // instance >= null is true because CompareTo(null) returns 1, and null >= instance is
            // false.
            if (((object)obj1 == null) && ((object)obj2 == null))
                return true;

            if ((object)obj1 != null)
            {
                if (obj1.Equals(obj2))
                    return true;

                if (obj1.CompareTo(obj2) > 0)
                    return true;

                return false;
            }

            if ((object)obj2 != null)
            {
                if (obj2.Equals(obj1))
                    return true;

                if (obj2.CompareTo(obj1) < 0)
                    return true;

                return false;
            }

            return false;
        } 
        #endregion
        #region <=
        /// <summary>
        /// Less than or equal to operator
        /// </summary>
        /// <param name="obj1">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        /// <param name="obj2">
        /// A instance of NormeLin.MsSqlVersion.
        /// </param>
        public static bool operator <=(MsSqlVersion obj1, MsSqlVersion obj2)
        {
            // Same structure as >= with the direction flipped. Two nulls give true, null <=
            // instance is true because obj2.CompareTo(null) is positive, and instance <= null is
            // false because CompareTo(null) returns 1.
            if (((object)obj1 == null) && ((object)obj2 == null))
                return true;

            if ((object)obj1 != null)
            {
                if (obj1.Equals(obj2))
                    return true;

                if (obj1.CompareTo(obj2) < 0)
                    return true;

                return false;
            }

            if ((object)obj2 != null)
            {
                if (obj2.Equals(obj1))
                    return true;

                if (obj2.CompareTo(obj1) > 0)
                    return true;

                return false;
            }

            return false;
        } 
        #endregion

        #endregion
    }

}
