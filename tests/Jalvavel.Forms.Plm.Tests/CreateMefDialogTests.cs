using Jalvavel.Forms.Plm.Ship;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class CreateMefDialogTests
    {
        // The shipping screen opens FormCreateMefManager(carriage id, carriage name, its parts) to make a MEF of a
        // carriage: the dialog proposes the company's MEF prefix and the carriage name, upper-cased and cut to the
        // name's 31 characters, and OK is only offered while a name is typed.
        [Fact]
        public void Create_mef_dialog_proposes_the_prefixed_carriage_name_and_needs_a_name_for_ok()
        {
            string saved = ValvoNia.Base.Param.MefNamePrefix;
            try
            {
                ValvoNia.Base.Param.MefNamePrefix = "MEF";
                using (var manager = new FormCreateMefManager(7, "truck of the north site 1234", null))
                {
                    manager.Load();
                    Assert.Equal("MEF_TRUCK OF THE NORTH SITE 123", manager.Form.tbxMefNam.Text);
                    Assert.True(manager.Form.btnOk.Enabled);

                    manager.Form.tbxMefNam.Text = "";
                    Assert.False(manager.Form.btnOk.Enabled);
                }
            }
            finally
            {
                ValvoNia.Base.Param.MefNamePrefix = saved;
            }
        }
    }
}
