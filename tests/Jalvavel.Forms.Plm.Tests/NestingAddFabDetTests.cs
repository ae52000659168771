using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm.Fabdet;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class NestingAddFabDetTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The job's add-parts dialog filters on material by default only when the job's parts call for it: a job holding
        // a plate part follows the plate setting (MetDistinctMaterial), and, failing that, a job holding any other part
        // follows the bar setting (MebDistinctMaterial); an empty job never does. (The manager is taken without its
        // constructor: its dock panel and columns are named under hidden ids.)
        [Fact]
        public void Material_filter_follows_the_plate_setting_for_plates_and_the_bar_setting_for_the_rest()
        {
            bool met = Param.MetDistinctMaterial, meb = Param.MebDistinctMaterial;
            try
            {
                Param.MetDistinctMaterial = true;
                Param.MebDistinctMaterial = false;
                Assert.True(MaterialFilter("R"));
                Assert.False(MaterialFilter("B"));

                Param.MetDistinctMaterial = false;
                Param.MebDistinctMaterial = true;
                Assert.False(MaterialFilter("R"));
                Assert.True(MaterialFilter("B"));
                Assert.True(MaterialFilter("R", "B"));
                Assert.False(MaterialFilter());
            }
            finally
            {
                Param.MetDistinctMaterial = met;
                Param.MebDistinctMaterial = meb;
            }
        }

        // The default material criterion of a job whose parts are of these profile categories. (The job's table is taken
        // without its constructor, which names its columns under hidden ids: it holds the rows as the list it is.)
        private static bool MaterialFilter(params string[] categories)
        {
            var dt = new System.Data.DataTable("FABDET");
            dt.Columns.Add("PRF_CAT", typeof(string));
            var rows = new List<Fabdet_Row>();
            foreach (string category in categories)
                rows.Add(new Fabdet_Row(dt.Rows.Add(category)));
            var table = (Fabdet_Table)FormatterServices.GetUninitializedObject(typeof(Fabdet_Table));
            typeof(Collection<Fabdet_Row>).GetField("items", Private).SetValue(table, rows);
            var manager = (FormAddFabDetManager)FormatterServices.GetUninitializedObject(typeof(FormAddFabDetManager));
            typeof(FormAddFabDetManager).GetField("fabdetTable", Private).SetValue(manager, table);
            return (bool)typeof(FormAddFabDetManager).GetMethod("Materiel_FilterProfile", Private).Invoke(manager, null);
        }
    }
}
