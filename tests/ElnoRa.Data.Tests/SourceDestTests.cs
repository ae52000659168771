using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ElnoRa.Data.Tests
{
    public class SourceDestTests
    {
        private static void Add(SourceDest sourceDest)
        {
            typeof(SourceDest).GetMethod("Btn_AddClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sourceDest, new object[] { sourceDest, EventArgs.Empty });
        }

        private static string[] Texts(SourceDest sourceDest, SourceDest.TargetLv target)
        {
            return sourceDest.GetItems(target).Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void A_moved_item_keeps_its_key_and_an_exclusive_choice_sends_the_previous_one_back()
        {
            using (var form = new Form())
            {
                var sourceDest = new SourceDest();
                form.Controls.Add(sourceDest);
                form.Show();
                sourceDest.AddToListView("k1", "One", SourceDest.TargetLv.Source);
                sourceDest.AddToListView("k2", "Two", SourceDest.TargetLv.Source);

                sourceDest.SetSelectedItem(SourceDest.TargetLv.Source, "k1");
                Add(sourceDest);
                sourceDest.SetSelectedItem(SourceDest.TargetLv.Dest, "k1");
                Assert.Equal("One", sourceDest.GetSelectedItem(SourceDest.TargetLv.Dest).Text);

                sourceDest.ExclusiveSelection = true;
                sourceDest.KeepSelection = true;
                sourceDest.SetSelectedItem(SourceDest.TargetLv.Source, "k2");
                Add(sourceDest);

                Assert.Equal(new[] { "Two" }, Texts(sourceDest, SourceDest.TargetLv.Dest));
                Assert.Equal(new[] { "One" }, Texts(sourceDest, SourceDest.TargetLv.Source));
                sourceDest.RemoveSourceItem("k1");
                Assert.Empty(Texts(sourceDest, SourceDest.TargetLv.Source));
            }
        }

        [Fact]
        public void Clearing_a_details_view_keeps_the_column_its_items_show_in()
        {
            using (var form = new Form())
            {
                var sourceDest = new SourceDest { View = View.Details };
                form.Controls.Add(sourceDest);
                form.Show();

                sourceDest.Clear();
                sourceDest.AddToListView("k1", "One", SourceDest.TargetLv.Source);
                sourceDest.Width += 40;

                foreach (var name in new[] { "lvSource", "lvSource2", "lvDest" })
                    Assert.Single(((ListView)sourceDest.Controls.Find(name, true)[0]).Columns);
            }
        }
    }
}
