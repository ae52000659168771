using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar.Validator;
using ElnoRa;
using Xunit;

namespace Jalvavel.Forms.Base.Tests
{
    public class StorageTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        [Theory]
        [InlineData("", false)]
        [InlineData("Rack A", false)]
        [InlineData("Rack C", true)]
        public void A_location_name_must_be_given_and_not_already_used_in_the_storage(string name, bool valid)
        {
            // The storage screen is a FormStandard, which Mono cannot create (user32 GetActiveWindow): the manager's
            // location-name check (it keeps the tab from changing while it fails) runs on a form holding its validator,
            // with the names of the storage's locations it loaded.
            var form = (FormStorage)FormatterServices.GetUninitializedObject(typeof(FormStorage));
            form.customValidator1 = new CustomValidator();
            var manager = (FormStorageManager)FormatterServices.GetUninitializedObject(typeof(FormStorageManager));
            System.Type type = typeof(FormStorageManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormStorageManager).GetField("bradavanLocationName", Private).SetValue(manager, new List<string> { "Rack A", "Rack B" });

            var args = new ValidateValueEventArgs(new SPTextBox { Text = name });
            typeof(FormStorageManager).GetMethod("customValidator1_ValidateValue", Private).Invoke(manager, new object[] { null, args });

            Assert.Equal(valid, args.IsValid);
        }
    }
}
