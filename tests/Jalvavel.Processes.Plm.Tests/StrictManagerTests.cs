using System;
using System.Reflection;
using System.Runtime.Serialization;
using ValvoNia.Base.Collections;
using Jalvavel.Processes.Plm.Import.ImportManager;
using Jalvavel.Processes.Plm.Import.Objects;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class StrictManagerTests
    {
        // The constructors read the stored strict tables; Validate's id check needs only the list.
        private static T WithList<T>(string field, object list)
        {
            var manager = (T)FormatterServices.GetUninitializedObject(typeof(T));
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, list);
            return manager;
        }

        // A grid cell the user clears holds DBNull: the entry has no id yet, so Validate says no.
        [Fact]
        public void PaintingValidate_WithClearedId_ReturnsFalse()
        {
            var list = new SortableBindingList<Painting_Strict> { new Painting_Strict("RAL9010", null) { PNT_ID = DBNull.Value } };

            Assert.False(WithList<PaintingStrictManager>("_paintingStrictList", list).Validate());
        }

        [Fact]
        public void ProfileValidate_WithClearedId_ReturnsFalse()
        {
            var list = new SortableBindingList<Profile_Strict> { new Profile_Strict('I', "HEA100", null) { PRF_ID = DBNull.Value } };

            Assert.False(WithList<ProfileStrictManager>("_ProfilStrictImport", list).Validate());
        }
    }
}
