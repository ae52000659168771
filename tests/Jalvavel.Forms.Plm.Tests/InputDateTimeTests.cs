using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class InputDateTimeTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The check-in time dialog with a maximum time, as the feedback screens open it. Its designer reads the part's
        // hidden resources (Properties.Resources), so the dialog stands uninitialized over its date box.
        private static FormInputDateTimeManager Dialog(DateTime max)
        {
            var form = (FormDateTimeInput)FormatterServices.GetUninitializedObject(typeof(FormDateTimeInput));
            form.dtiDate = new ValvoNia.UI.SpDateTimeInput();
            var manager = (FormInputDateTimeManager)FormatterServices.GetUninitializedObject(typeof(FormInputDateTimeManager));
            Type type = typeof(FormInputDateTimeManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormInputDateTimeManager).GetField("epInput", Private).SetValue(manager, new ElnoRa.ErrorProvider());
            manager.AllowEmptyState = false;
            manager.MaxDate = max;
            return manager;
        }

        private static bool Refused(FormInputDateTimeManager manager, DateTime value)
        {
            manager.ValueObject = value;
            var args = new CancelEventArgs();
            typeof(FormInputDateTimeManager).GetMethod("Date_Validating", Private).Invoke(manager, new object[] { null, args });
            return args.Cancel;
        }

        [Fact]
        public void A_start_time_equal_to_the_maximum_is_taken()
        {
            var max = new DateTime(2026, 3, 2, 14, 5, 31);
            FormInputDateTimeManager manager = Dialog(max);

            Assert.False(Refused(manager, max));
            Assert.True(Refused(manager, max.AddSeconds(1)));
        }
    }
}
