using System;
using System.Reflection;
using Xunit;

namespace ElnoRa.Tests
{
    public class SP_ImageCellTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // What the cell's Paint does with a value: the column's handler fills the icon and the tooltip.
        private static object Dispatch(SP_ImageColumnType type, object value)
        {
            var column = new SP_ImageColumn { TypeColumn = type };
            var infoType = typeof(SP_ImageCell).GetNestedType("CellValueInfo", BindingFlags.NonPublic);
            var info = Activator.CreateInstance(infoType, column, value);
            try
            {
                typeof(SP_ImageCell).GetMethod("SingleImageData", Private).Invoke(new SP_ImageCell(), new[] { info });
            }
            catch (TargetInvocationException e)
            {
                return e.InnerException;
            }
            return info;
        }

        // A master-or-finished part column: a master part code reaches its icon, which is read through the part's hidden
        // resource names (so it stops there); a value of no code leaves the cell without icon or tooltip.
        [Fact]
        public void A_master_part_column_reaches_the_icon_of_a_master_part_and_leaves_other_values_blank()
        {
            var stop = Assert.IsAssignableFrom<Exception>(Dispatch(SP_ImageColumnType.MasterOrFinishedPart, "OriginalMaster"));
            Assert.IsType<TypeInitializationException>(stop);
            Assert.Contains("ResourceStrings.Get", stop.StackTrace);

            var info = Dispatch(SP_ImageColumnType.MasterOrFinishedPart, "Other");
            Assert.Null(info.GetType().GetProperty("Ico").GetValue(info));
            Assert.Equal("", info.GetType().GetProperty("ToolTipText").GetValue(info));
        }
    }
}
