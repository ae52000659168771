/*
 * Stores a profile's name, description and numeric properties (maximum scrap, linear weight,
 * linear surface, section), plus a ProfileDescription that lists which dimensions the profile may
 * carry and holds their values. The description is built once in the constructor from the category
 * and unit system passed in. Its setter is private, so code outside this class can read it but
 * never swap it. The numeric setters store whatever they are given with no range or unit checks.
 */
using System;
using System.ComponentModel;

using NormeLin.Lib;
using NormeLin.Lib.Enums;
using NormeLin.SearchEngines;

namespace NormeLin.Profiles
{
    /// <summary>
    /// The attribute makes every instance field part of runtime serialization, so the
    /// ProfileDescription held below must itself be serializable; it is marked the same way.
    /// </summary>
    [Serializable()]
    public class Profile : IProfileShared
    {
        private string name = String.Empty;
        private string description = String.Empty;

        /// <summary>
        /// Set to 0 explicitly; the other doubles get the same 0 as their default value.
        /// </summary>
        private double maximumScrap = 0;
        private double linearWeight;
        private double linearSurface;
        private double section;

        /// <summary>
        /// Assigned only in the constructor through the private setter, so each profile keeps the
        /// description matching the category and unit it was created with.
        /// </summary>
        private ProfileDescription profileDescription;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public double MaximumScrap
        {
            get
            {
                return maximumScrap;
            }
            set
            {
                maximumScrap = value;
            }
        }

        public double LinearWeight
        {
            get
            {
                return linearWeight;
            }
            set
            {
                linearWeight = value;
            }
        }

        public double LinearSurface
        {
            get
            {
                return linearSurface;
            }
            set
            {
                linearSurface = value;
            }
        }

        public double Section
        {
            get
            {
                return section;
            }
            set
            {
                section = value;
            }
        }

        public ProfileDescription ProfileDescription
        {
            get
            {
                return profileDescription;
            }
            private set
            {
                profileDescription = value;
            }
        }

        /// <summary>
        /// Category and unit are forwarded to ProfileDescription, which decides which dimensions
        /// are allowed; they can't be changed after construction.
        /// </summary>
        public Profile(ProfileCategory category, UnitSystem unit)
        {
            ProfileDescription = new ProfileDescription(category, unit);
        }
    }
}
