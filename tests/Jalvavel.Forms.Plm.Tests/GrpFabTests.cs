using System;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class GrpFabTests
    {
        // The cell comparison that the fabrication group's save uses to mark repeated detail rows.
        // Its screen is a FormStandard, which Mono cannot create (user32 GetActiveWindow): the rule is run without it.
        private static bool AreEqual(object value, object newValue)
        {
            object manager = FormatterServices.GetUninitializedObject(typeof(FormGrpFabManager));
            return (bool)typeof(FormGrpFabManager).GetMethod("AreEqual", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(manager, new[] { value, newValue });
        }

        [Fact]
        public void Detail_cells_are_equal_only_with_the_same_type_and_value()
        {
            Assert.True(AreEqual(null, null));
            Assert.True(AreEqual(DBNull.Value, DBNull.Value));
            Assert.True(AreEqual("S235", "S235"));
            Assert.True(AreEqual(12.5, 12.5));
            Assert.False(AreEqual("S235", "S355"));
            Assert.False(AreEqual(1, 1.0));
            Assert.False(AreEqual(DBNull.Value, 0));
            Assert.False(AreEqual(null, "S235"));
            Assert.False(AreEqual(1L, 1L));
        }
    }
}
