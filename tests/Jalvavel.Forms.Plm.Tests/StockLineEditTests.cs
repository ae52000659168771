using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.SelectTextBox;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockLineEditTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The order line edit (FormStockOrderDetailEditManager, which the order screen opens; its form holds 038's
        // inputs, so the manager is run alone): on validation a line whose delivered quantity reaches its ordered
        // quantity is marked fully delivered.
        [Fact]
        public void Order_line_delivered_in_full_is_marked_fully_delivered_on_validation()
        {
            var line = new OrderDetailViewModel(false, new OrderDetailDto { Quantity = 4, DeliveredQuantity = 4, Status = OrderDetailStatus.InProgress }, ValvoNia.Base.Enums.Unite.Mm);
            var manager = (FormStockOrderDetailEditManager)FormatterServices.GetUninitializedObject(typeof(FormStockOrderDetailEditManager));
            typeof(FormStockOrderDetailEditManager).GetField("orderDetailViewModel", Private).SetValue(manager, line);

            typeof(FormStockOrderDetailEditManager).GetMethod("AdditionalValidate", Private).Invoke(manager, null);

            Assert.Equal(OrderDetailStatus.FullyDelivered, line.Status);
        }

        // The price-enquiry line edit (FormStockPriceEnquiryDetailEditManager): choosing a product in the article
        // selector clears the line's profile, material, treatment and dimensions, hides their inputs and makes the
        // product the required field in place of the profile.
        [Fact]
        public void Price_enquiry_line_switched_to_product_drops_its_profile_values()
        {
            var line = new PriceEnquiryDetailViewModel()
            {
                Profile = new ProfileViewModel(new ZalneBex.Base.ProfileDto { Id = 3 }),
                Length = 6000,
                Width = 200,
            };
            var form = (FormStockPriceEnquiryDetailEdit)FormatterServices.GetUninitializedObject(typeof(FormStockPriceEnquiryDetailEdit));
            foreach (FieldInfo field in typeof(FormStockPriceEnquiryDetailEdit).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (field.FieldType == typeof(LabelX) || field.FieldType == typeof(SelectTextBoxControl) || field.FieldType == typeof(TexteBoxMesure)
                    || field.FieldType == typeof(SPTextBox) || field.FieldType == typeof(SpIntegerInput) || field.FieldType == typeof(StockArticleSelector))
                {
                    field.SetValue(form, Activator.CreateInstance(field.FieldType));
                }
            }
            form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
            var required = new ChampObligatoire();
            required.Add(form.stbcProfile);
            var manager = (FormStockPriceEnquiryDetailEditManager)FormatterServices.GetUninitializedObject(typeof(FormStockPriceEnquiryDetailEditManager));
            typeof(FormStockPriceEnquiryDetailEditManager).GetField("Liness", Private).SetValue(manager, line);
            SetInherited(manager, "form", form);
            SetInherited(manager, "champobligatoire", required);

            typeof(FormStockPriceEnquiryDetailEditManager).GetMethod("OnPropertyChangedAffectAttributionProduit", Private)
                .Invoke(manager, new object[] { null, new PropertyChangedEventArgs("SelectedMode") });

            Assert.Null(line.Profile);
            Assert.Equal(0, line.Length);
            Assert.Equal(0, line.Width);
            Assert.False(form.stbcProfile.Visible);
            Assert.Equal(1, required.Count);
        }

        // A price-enquiry line whose request a nesting changed opens with the change explained: the nesting's number,
        // the quantity before and the one now requested.
        [Fact]
        public void Price_enquiry_line_changed_by_a_nesting_explains_the_change()
        {
            var line = new PriceEnquiryDetailViewModel(new PriceEnquiryDetailDto
            {
                Quantity = 120,
                ProductionChange = PriceEnquiryDetailProductionChange.Changed,
                PurchaseRequestDetail = new PurchaseRequestDetailDto { Quantity = 80, PreviousQuantity = 120, PurchaseRequestNestingNumber = 7 },
            });
            var form = (FormStockPriceEnquiryDetailEdit)FormatterServices.GetUninitializedObject(typeof(FormStockPriceEnquiryDetailEdit));
            form.iiQuantity = new SpIntegerInput();
            form.lblProductionChange = new LabelX();
            form.btnAcceptProductionChange = new ButtonX();
            form.btnIgnoreProductionChange = new ButtonX();
            form.pnlProductionChange = new PanelEx();
            var manager = (FormStockPriceEnquiryDetailEditManager)FormatterServices.GetUninitializedObject(typeof(FormStockPriceEnquiryDetailEditManager));
            typeof(FormStockPriceEnquiryDetailEditManager).GetField("Liness", Private).SetValue(manager, line);
            SetInherited(manager, "form", form);

            typeof(FormStockPriceEnquiryDetailEditManager).GetMethod("LoadProductionChangeControls", Private).Invoke(manager, null);

            Assert.Contains("7", form.lblProductionChange.Text);
            Assert.Contains("120", form.lblProductionChange.Text);
            Assert.Contains("80", form.lblProductionChange.Text);
            Assert.Equal(120, line.Quantity);
        }

        private static void SetInherited(object target, string name, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Private | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }
    }
}
