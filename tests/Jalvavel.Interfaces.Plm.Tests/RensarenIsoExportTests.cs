using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Hmi.Models;
using NormeLin.Base.Profile;
using Xunit;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Rensaren ISO writer (ExportRensarenIso, which the Telsazo export, still out, hands its bars to) gives the machine
    // each profile's dimensions in the slots of its family: an I section's width in SBA and height in SA, a tube's the
    // other way round, a family it does not know none. Its bars' tables (030's) read hidden strings when built, so the
    // writer's whole pass is not run here.
    public class RensarenIsoExportTests
    {
        private static ProfileAttributes Attributes(ProfileType family)
        {
            var dt = new NormeLin.SP_DataTable("PROFILE");
            foreach (string column in new[] { Profile_Table.PRF_H, Profile_Table.PRF_B, Profile_Table.PRF_A, Profile_Table.PRF_R })
                dt.Columns.Add(column, typeof(double));
            dt.Rows.Add(200.0, 100.0, 8.0, 12.0);
            Profile_Row row = new Profile_Table(dt)[0];

            Type writerType = typeof(Jalvavel.Interfaces.Plm.Velsato.Export.ExportOptions).Assembly.GetType("Jalvavel.Interfaces.Plm.Common.ExportRensarenIso");
            object writer = FormatterServices.GetUninitializedObject(writerType);
            MethodInfo attributes = writerType.GetMethod("GetProfileAttributes", BindingFlags.Instance | BindingFlags.NonPublic);
            return (ProfileAttributes)attributes.Invoke(writer, new object[] { row, family });
        }

        [Fact]
        public void A_profiles_dimensions_go_to_the_slots_of_its_family()
        {
            ProfileAttributes beam = Attributes(ProfileType.I_Profile);
            Assert.Equal(new[] { 100.0, 200.0, 8.0, 12.0 }, new[] { beam.ProfileSBA, beam.ProfileSA, beam.ProfileTA, beam.ProfileR });

            ProfileAttributes tube = Attributes(ProfileType.tube);
            Assert.Equal(new[] { 100.0, 200.0, 8.0 }, new[] { tube.ProfileSA, tube.ProfileSBA, tube.ProfileTBA });

            ProfileAttributes other = Attributes(ProfileType.Sector);
            Assert.Equal(0.0, other.ProfileSA);
        }

        // The writer adds the bars of one profile, material and length into one stock entry, looked up by a key built for
        // each bar.
        [Fact]
        public void Bars_of_one_profile_material_and_length_find_the_same_stock_entry()
        {
            Type keyType = typeof(Jalvavel.Interfaces.Plm.Velsato.Export.ExportOptions).Assembly.GetType("Jalvavel.Interfaces.Plm.Common.StockKey");
            IDictionary stocks = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(keyType, typeof(int)));
            stocks.Add(Activator.CreateInstance(keyType, 7, 3, 6000.0), 2);

            Assert.True(stocks.Contains(Activator.CreateInstance(keyType, 7, 3, 6000.0)));
            Assert.False(stocks.Contains(Activator.CreateInstance(keyType, 7, 3, 12000.0)));
        }
    }
}
