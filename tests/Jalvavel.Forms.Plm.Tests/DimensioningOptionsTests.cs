using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Graphics.Options;
using Jalvavel.Forms.Plm.Dimensioning;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class DimensioningOptionsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The dimensioning options dialog opened on an L profile shows the company's stored 2D settings, one row a
        // profile category and the default row; OK without a change closes it and stores the rows as they were, the
        // bottom and top flanges included.
        [Fact]
        public void Ok_without_a_change_keeps_the_stored_2d_rows()
        {
            string savedShop = CurrentCompany.ShopDrawingOptions;
            string savedDim = CurrentCompany.DimensioningOptions;
            try
            {
                var stored = new ShopDrawingOptions();
                foreach (var category in new[] { "L", "LL", "LLL", "T", "TL", "TU", "TUL" })
                    stored.ListRowDim.Add(new RowDim(category, true, true, category == "L", category != "L", true, true));
                stored.ListRowDim.Add(new RowDim(string.Empty, true, true, true, true, true, true));
                CurrentCompany.ShopDrawingOptions = ShopDrawingOptions.Serialize(stored);

                var form = (FormDimensioningOptions)FormatterServices.GetUninitializedObject(typeof(FormDimensioningOptions));
                form.btnOk = new ButtonItem();
                form.shopDrawingOptions = new ShopDrawingOptionsControl();
                var manager = (FormDimensioningOptionManager)FormatterServices.GetUninitializedObject(typeof(FormDimensioningOptionManager));
                var type = typeof(FormDimensioningOptionManager);
                while (type.GetField("form", Private) == null)
                    type = type.BaseType;
                type.GetField("form", Private).SetValue(manager, form);
                typeof(FormDimensioningOptionManager).GetField("dimensioningOptions", Private).SetValue(manager, new DimensioningOptions());
                manager.setCategPart(Profile_Category.L);
                // As Show2DTab loads the tab, short of binding the gap box (its measure box stops at hidden strings).
                typeof(FormDimensioningOptionManager).GetField("shopDrawingOptions", Private).SetValue(manager, ShopDrawingOptions.Deserialize(CurrentCompany.ShopDrawingOptions));
                typeof(FormDimensioningOptionManager).GetMethod("SetUpColumn", Private).Invoke(manager, null);

                typeof(FormDimensioningOptionManager).GetMethod("btnOk_Click", Private).Invoke(manager, new object[] { form.btnOk, System.EventArgs.Empty });

                Assert.Equal(DialogResult.OK, form.DialogResult);
                var kept = ShopDrawingOptions.Deserialize(CurrentCompany.ShopDrawingOptions).ListRowDim;
                Assert.Equal(stored.ListRowDim.Select(r => r.Category + r.AileSuperieure + r.AileInferieure),
                    kept.Select(r => r.Category + r.AileSuperieure + r.AileInferieure));
            }
            finally
            {
                CurrentCompany.ShopDrawingOptions = savedShop;
                CurrentCompany.DimensioningOptions = savedDim;
            }
        }
    }
}
