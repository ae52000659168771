using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Tests
{
    public class FormManagerTests
    {
        public class FormName : Form
        {
            public readonly Label lblName = new Label { Text = "nom" };

            public FormName()
            {
                Controls.Add(lblName);
            }
        }

        [Fact]
        public void Loading_translates_the_form_and_disposing_closes_it_and_tells_the_listeners()
        {
            var saved = Variables.DicoTrad;
            Variables.DicoTrad = new Dictionary<string, string> { { "NOM", "Name" } };
            try
            {
                var manager = new FormManager<FormName>();
                FormName form = manager.Form;
                bool told = false;
                manager.Disposed += (s, e) => told = true;

                manager.Load();

                Assert.Equal("Name", form.lblName.Text);
                Assert.True(manager.IsLoad);

                manager.Dispose();

                Assert.True(form.IsDisposed);
                Assert.Null(manager.Form);
                Assert.True(told);
            }
            finally
            {
                Variables.DicoTrad = saved;
            }
        }
    }
}
