/*
 * Declares a .NET configuration section for a grid view, mapping its XML attributes and child
 * collections onto typed properties. A static constructor builds every ConfigurationProperty once
 * and registers them in a shared collection, which the Properties override hands to the
 * configuration system in place of attribute-based discovery. Each typed property reads or writes
 * through the base indexer and casts the stored object back to its declared type. Each instance
 * constructor also records the section's type name so the section can be written back to a
 * configuration file.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace ElnoRa.NormeLinGridView.Config
{
    public class NormeLinGridViewSection : ConfigurationSection
    {
        /// <summary>
        /// Shared by all instances and filled only in the static constructor; the configuration
        /// system reads it through the Properties override to learn which attributes and elements
        /// the section accepts.
        /// </summary>
        private static readonly ConfigurationPropertyCollection PropertyCollection;
        private static readonly ConfigurationProperty ColumnsProperty;
        private static readonly ConfigurationProperty FiltersProperty;
        private static readonly ConfigurationProperty ColumnRechercheProperty;
        private static readonly ConfigurationProperty SortStringProperty;
        private static readonly ConfigurationProperty ShowBarProperty;
        private static readonly ConfigurationProperty SortProperty;
        private static readonly ConfigurationProperty ApplyFiltersProperty;
        private static readonly ConfigurationProperty ApplyAdvancedSortProperty;
        private static readonly ConfigurationProperty StringAlphaNumericProperty;

        /// <summary>
        /// Because ColumnsProperty is flagged as the default collection, column elements sit
        /// directly inside the section element with no wrapping element.
        /// </summary>
        public ColumnElementCollection Columns
        {
            get => (ColumnElementCollection)base[ColumnsProperty];
        }

        public FilterElementCollection Filters
        {
            get => (FilterElementCollection)base[FiltersProperty];
        }

        public SortElementCollection Sort
        {
            get => (SortElementCollection)base[SortProperty];
        }

        /// <summary>
        /// Returns -2 when the attribute is absent, the default given in the static constructor.
        /// </summary>
        public int ColumnRecherche
        {
            get => (int)base[ColumnRechercheProperty];
            set => base[ColumnRechercheProperty] = value;
        }

        public string SortString
        {
            get => (string)base[SortStringProperty];
            set => base[SortStringProperty] = value;
        }
        public bool ShowBar
        {
            get => (bool)base[ShowBarProperty];
            set => base[ShowBarProperty] = value;
        }
        /// <summary>
        /// These three look values up by name rather than by property object; the lookup works
        /// because each string matches the nameof name its property was registered under.
        /// </summary>
        public bool ApplyFilters
        {
            get => (bool)base["ApplyFilters"];
            set => base["ApplyFilters"] = value;
        }
        public bool ApplyAdvancedSort
        {
            get => (bool)base["ApplyAdvancedSort"];
            set => base["ApplyAdvancedSort"] = value;
        }
        public bool StringAlphaNumeric
        {
            get => (bool)base["StringAlphaNumeric"];
            set => base["StringAlphaNumeric"] = value;
        }

        protected override ConfigurationPropertyCollection Properties => PropertyCollection;

        /// <summary>
        /// Runs before any instance is created or static member is read, so the indexers never meet
        /// an unregistered property; a property created here but not added to PropertyCollection
        /// would be unknown to the section.
        /// </summary>
        static NormeLinGridViewSection()
        {
            PropertyCollection = new ConfigurationPropertyCollection();
            ColumnsProperty = new ConfigurationProperty(nameof(Columns), typeof(ColumnElementCollection), null, ConfigurationPropertyOptions.IsDefaultCollection);
            FiltersProperty = new ConfigurationProperty(nameof(Filters), typeof(FilterElementCollection), null, ConfigurationPropertyOptions.None);
            SortProperty = new ConfigurationProperty(nameof(Sort), typeof(SortElementCollection), null, ConfigurationPropertyOptions.None);

            // These defaults are returned when the file omits the attribute: -2, an empty string,
            // false for ShowBar and ApplyAdvancedSort, true for ApplyFilters and
            // StringAlphaNumeric.
            ColumnRechercheProperty = new ConfigurationProperty(nameof(ColumnRecherche), typeof(int), -2, ConfigurationPropertyOptions.None);
            SortStringProperty = new ConfigurationProperty(nameof(SortString), typeof(string), "", ConfigurationPropertyOptions.None);
            ShowBarProperty = new ConfigurationProperty(nameof(ShowBar), typeof(bool), false, ConfigurationPropertyOptions.None);
            ApplyFiltersProperty = new ConfigurationProperty(nameof(ApplyFilters), typeof(bool), true, ConfigurationPropertyOptions.None);
            ApplyAdvancedSortProperty = new ConfigurationProperty(nameof(ApplyAdvancedSort), typeof(bool), false, ConfigurationPropertyOptions.None);
            StringAlphaNumericProperty = new ConfigurationProperty(nameof(StringAlphaNumeric), typeof(bool), true, ConfigurationPropertyOptions.None);

            PropertyCollection.Add(ColumnsProperty);
            PropertyCollection.Add(FiltersProperty);
            PropertyCollection.Add(SortProperty);
            PropertyCollection.Add(SortStringProperty);
            PropertyCollection.Add(ColumnRechercheProperty);
            PropertyCollection.Add(ApplyFiltersProperty);
            PropertyCollection.Add(ApplyAdvancedSortProperty);
            PropertyCollection.Add(ShowBarProperty);
            PropertyCollection.Add(StringAlphaNumericProperty);
        }

        public NormeLinGridViewSection()
        {
            var type = GetType();
            // AssemblyName parses the full display name so that only the simple name is kept,
            // leaving version, culture and public key token out of the recorded type string.
            var assemblyName = new AssemblyName(GetType().Assembly.FullName);
            // For example, this gives
            // "ElnoRa.NormeLinGridView.Config.NormeLinGridViewSection,AssemblyName".
            SectionInformation.Type = $"{type.FullName},{assemblyName.Name}";
        }
    }
}
