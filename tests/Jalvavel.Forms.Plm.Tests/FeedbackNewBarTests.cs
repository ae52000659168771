using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar.Validator;
using Jalvavel.Forms.Plm.Feedback;
using NormeLin.Plm.Feedback;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class FeedbackNewBarTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The new-bar dialog as the mismatch screen opens it (the form's measure inputs read hidden strings, so the
        // form and its manager stand uninitialized with the controls the check reads): the validator's custom check
        // rejects a scrap that is not below the bar's length and accepts the length itself, which is above zero.
        [Fact]
        public void A_scrap_not_below_the_length_fails_and_the_length_passes()
        {
            var data = new BuildBarData();
            typeof(BuildBarData).GetField("length", Private).SetValue(data, 6000.0);
            typeof(BuildBarData).GetField("scrap", Private).SetValue(data, 6000.0);
            var form = (FormBuildNewBarForParts)FormatterServices.GetUninitializedObject(typeof(FormBuildNewBarForParts));
            form.tbmLength = (ElnoRa.TexteBoxMesure)FormatterServices.GetUninitializedObject(typeof(ElnoRa.TexteBoxMesure));
            form.tbmScrap = (ElnoRa.TexteBoxMesure)FormatterServices.GetUninitializedObject(typeof(ElnoRa.TexteBoxMesure));
            var manager = (FormBuildNewBarForPartsManager)FormatterServices.GetUninitializedObject(typeof(FormBuildNewBarForPartsManager));
            typeof(FormBuildNewBarForPartsManager).BaseType.BaseType.BaseType.GetField("form", Private).SetValue(manager, form);
            typeof(FormBuildNewBarForPartsManager).GetField("data", Private).SetValue(manager, data);
            MethodInfo check = typeof(FormBuildNewBarForPartsManager).GetMethod("validator_CustomValidatorValidateValue", Private);

            var scrap = new ValidateValueEventArgs(form.tbmScrap);
            check.Invoke(manager, new object[] { null, scrap });
            var length = new ValidateValueEventArgs(form.tbmLength);
            check.Invoke(manager, new object[] { null, length });

            Assert.False(scrap.IsValid);
            Assert.True(length.IsValid);
        }
    }
}
