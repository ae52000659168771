using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Stock;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockSubScreenAndThresholdApplyTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The main stock screen keeps the sub-screen it opened last and listens for its closing. With two sub-screens
        // open, the newer one closing first and then the older one: each is let go as it closes, without error.
        [Fact]
        public void Two_sub_screens_closing_newest_first_are_each_let_go()
        {
            var manager = FormatterServices.GetUninitializedObject(typeof(FormMainStockManager));
            FieldInfo opened = typeof(FormMainStockManager).GetField("tsBtn", Private);
            var closing = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), manager, typeof(FormMainStockManager).GetMethod("tsBtn_SpDisposing", Private));
            var older = new ArticlesListTests.SubScreen(new BindingSource());
            var newer = new ArticlesListTests.SubScreen(new BindingSource());
            foreach (var screen in new[] { older, newer })
            {
                // As each of the screen's buttons does once the ribbon has opened the sub-screen.
                opened.SetValue(manager, screen);
                screen.SpDisposing += closing;
            }

            Close(newer);
            Close(older);

            Assert.Null(opened.GetValue(manager));
            Assert.Null(Listeners(older));
            Assert.Null(Listeners(newer));
        }

        // The stock article screen empties its thresholds grid and drops their list when the article's profile, material,
        // treatment or product changes, while Apply may still be enabled from rows selected before: Apply then does nothing.
        [Fact]
        public void Apply_with_the_thresholds_dropped_does_nothing()
        {
            var manager = FormatterServices.GetUninitializedObject(typeof(FormStockArtElementManager));
            MethodInfo apply = typeof(FormStockArtElementManager).GetMethod("btnApply_Click", Private);

            Assert.Null(Record.Exception(() => apply.Invoke(manager, new object[] { null, EventArgs.Empty })));
        }

        private static void Close(ArticlesListTests.SubScreen screen)
        {
            Listeners(screen)?.Invoke(screen, EventArgs.Empty);
        }

        private static EventHandler Listeners(ArticlesListTests.SubScreen screen)
        {
            return (EventHandler)typeof(ArticlesListTests.SubScreen).GetField(nameof(ArticlesListTests.SubScreen.SpDisposing), Private).GetValue(screen);
        }
    }
}
