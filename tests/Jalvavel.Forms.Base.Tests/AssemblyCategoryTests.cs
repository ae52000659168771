using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa;
using NormeLin.Base.Assembly_Category;
using Xunit;

namespace Jalvavel.Forms.Base.Tests
{
    public class AssemblyCategoryTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void A_category_whose_maximum_is_below_its_minimum_is_refused_on_save_and_no_limit_passes()
        {
            // The category screen is a FormStandard, which Mono cannot create (user32 GetActiveWindow): its manager's
            // save check runs on a form holding the boxes it marks, with the category row it has opened.
            var form = (FormAssemblyCategory)FormatterServices.GetUninitializedObject(typeof(FormAssemblyCategory));
            var errors = new ErrorProvider();
            typeof(Jalvavel.Forms.Data.FormStandard).GetField("errorProviderForm", Private | BindingFlags.Public).SetValue(form, errors);
            form.tbmMaxLength = new SPTextBox();
            form.tbmMaxHeight = new SPTextBox();
            form.tbmMaxWidth = new SPTextBox();

            var manager = (FormAssemblyCategoryManager)FormatterServices.GetUninitializedObject(typeof(FormAssemblyCategoryManager));
            System.Type type = typeof(FormAssemblyCategoryManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);

            var table = new DataTable(Assembly_Category_Table.Description.Name);
            foreach (string column in new[] { "ASS_CAT_LEN_MIN", "ASS_CAT_LEN_MAX", "ASS_CAT_DEPTH_MIN", "ASS_CAT_DEPTH_MAX", "ASS_CAT_WIDTH_MIN", "ASS_CAT_WIDTH_MAX" })
                table.Columns.Add(column, typeof(double));
            var row = new Assembly_Category_Row(table)
            {
                ASS_CAT_LEN_MIN = 500d, ASS_CAT_LEN_MAX = 400d,     // max below min: refused
                ASS_CAT_DEPTH_MIN = 0d, ASS_CAT_DEPTH_MAX = 100d,   // no minimum
                ASS_CAT_WIDTH_MIN = 300d, ASS_CAT_WIDTH_MAX = 0d    // no maximum
            };
            typeof(FormAssemblyCategoryManager).GetField("private_assCatRow", Private).SetValue(manager, row);

            typeof(FormAssemblyCategoryManager).GetMethod("BeforeSave", Private).Invoke(manager, new object[] { new CancelEventArgs() });

            Assert.NotEqual(string.Empty, errors.GetError(form.tbmMaxLength));
            Assert.Equal(string.Empty, errors.GetError(form.tbmMaxHeight));
            Assert.Equal(string.Empty, errors.GetError(form.tbmMaxWidth));
        }
    }
}
