using System;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using ValvoNia.Base.Enums;
using Xunit;
using NestingType = ValvoNia.Base.Enums.NestingType;

namespace Jalvavel.Forms.Plm.Tests
{
    public class NestingBaseTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The linear nesting screen as the program opens it: a FormLinearNestingManager on the base nesting manager. Its standard
        // form cannot be made under Mono, so the manager stands uninitialized with the base's fields these rules read.
        private static FormLinearNestingManager LinearScreen(NestingType nestingType, bool readOnly)
        {
            var manager = (FormLinearNestingManager)FormatterServices.GetUninitializedObject(typeof(FormLinearNestingManager));
            Set(manager, "nestingType", nestingType);
            Set(manager, "isReadOnly", readOnly);
            return manager;
        }

        private static void Set(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        private static object Call(object target, string name, params object[] args)
        {
            Type type = target.GetType();
            while (type.GetMethod(name, Private) == null)
                type = type.BaseType;
            try
            {
                return type.GetMethod(name, Private).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        // The base's test for the cutting plans' edit-bars (matrix) button: a read-only screen or a vertical bar-row nesting never
        // offers it, and neither looks at the cutting plan grid's selection (no grid stands here).
        [Fact]
        public void A_read_only_screen_or_a_vertical_bar_row_nesting_never_offers_the_edit_bars_button()
        {
            Assert.False((bool)Call(LinearScreen(NestingType.Linear, true), "bConditionMatrix"));
            Assert.False((bool)Call(LinearScreen(NestingType.VERTICAL_BAR_ROW, false), "bConditionMatrix"));
        }

        // The rule the equivalence tables rest on: a MET nesting never tells treatments apart; a nesting of a type the base gives
        // no answer for (a plate nesting here) refuses.
        [Fact]
        public void A_MET_nesting_never_tells_treatments_apart_and_a_plate_nesting_has_no_answer()
        {
            Assert.False((bool)Call(LinearScreen(NestingType.MET, false), "DistinctTreatment"));
            Assert.Throws<InvalidOperationException>(() => Call(LinearScreen(NestingType.Plate, false), "DistinctTreatment"));
        }

        // The parts grid's "not totally nested" button, checked while the grid already holds a filter that ends on a name:
        // the button's condition is joined to it with a spaced "and", so the whole stays one valid filter.
        [Fact]
        public void Not_totally_nested_is_joined_to_a_filter_already_set_with_a_spaced_and()
        {
            var screen = LinearScreen(NestingType.Linear, false);
            var form = (FormLinearNesting)FormatterServices.GetUninitializedObject(typeof(FormLinearNesting));
            GC.SuppressFinalize(form);
            Set(form, "btnNotTotallyNested", new ButtonItem { Checked = true });
            Set(screen, "form", form);
            var parts = new Nestdet_Table { Filter = "WS_ID IS NULL" };
            Set(screen, "nestdetTable", parts);

            Call(screen, "ApplyNotTotallyNestedFilter");

            Assert.Equal("WS_ID IS NULL and QTY > N_NES", parts.Filter);
        }

        // The profile filter of a transverse nesting, for a profile that no part of the nesting holds: the profile is
        // offered as it is, with no equivalence.
        [Fact]
        public void A_profile_no_part_holds_is_offered_as_it_is()
        {
            var screen = LinearScreen(NestingType.Linear, false);
            Set(screen, "nestdetTable", new Nestdet_Table());
            var filter = new FilterRequiredEventArgs(FilteredItem.Profile, 7, DBNull.Value, DBNull.Value);

            Call(screen, "FilterStored", 7, filter, Unite.Metrique);

            Assert.Equal(new[] { "7" }, filter.IdCollection);
            Assert.Empty(filter.IdEquivCollection);
        }
    }
}
