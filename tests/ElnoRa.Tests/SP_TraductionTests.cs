using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using Xunit;

namespace ElnoRa.Tests
{
    public class SP_TraductionTests
    {
        [Fact]
        public void A_form_is_translated_from_the_loaded_dictionary_and_a_SAVE_button_keeps_its_text()
        {
            var saved = Variables.DicoTrad;
            Variables.DicoTrad = new Dictionary<string, string> { { "NOM", "Name" }, { "ENREGISTRER", "Store" } };
            try
            {
                using (var form = new Form())
                {
                    var panel = new Panel();
                    var label = new Label { Text = "nom" };
                    var save = new ButtonX { Text = "SAVE", Tooltip = "enregistrer" };
                    panel.Controls.Add(label);
                    form.Controls.Add(panel);
                    form.Controls.Add(save);

                    TradListControl list = SP_Traduction.Trad_Form(form);

                    Assert.Equal("Name", label.Text);
                    Assert.Equal("SAVE", save.Text);
                    Assert.Equal("Store", save.Tooltip);
                    Assert.True(list.ContainsKey(label));
                }
            }
            finally
            {
                Variables.DicoTrad = saved;
            }
        }

        [Fact]
        public void A_label_in_a_ribbon_panel_does_not_stop_the_translation_of_the_form()
        {
            var saved = Variables.DicoTrad;
            Variables.DicoTrad = new Dictionary<string, string> { { "NOM", "Name" } };
            try
            {
                using (var form = new Form())
                {
                    var panel = new RibbonPanel();
                    panel.Controls.Add(new Label { Text = "nom" });
                    var ribbon = new RibbonControl();
                    ribbon.Items.Add(new RibbonTabItem { Text = "nom", Panel = panel });
                    var label = new Label { Text = "nom" };
                    form.Controls.Add(ribbon);
                    form.Controls.Add(label);

                    SP_Traduction.Trad_Form(form);

                    Assert.Equal("Name", label.Text);
                }
            }
            finally
            {
                Variables.DicoTrad = saved;
            }
        }

        [Fact]
        public void Without_a_loaded_dictionary_the_form_is_left_as_it_is()
        {
            var saved = Variables.DicoTrad;
            Variables.DicoTrad = null;
            try
            {
                using (var form = new Form())
                {
                    var label = new Label { Text = "nom" };
                    form.Controls.Add(label);

                    TradListControl list = SP_Traduction.Trad_Form(form);

                    Assert.Equal("nom", label.Text);
                    Assert.Empty(list);
                }
            }
            finally
            {
                Variables.DicoTrad = saved;
            }
        }
    }
}
