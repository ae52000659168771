/*
 * Picks which filter object to create for a grid column from the runtime type of its header cell.
 * Both public overloads reduce the cell to its System.Type and forward to one private switch that
 * compares the type's simple name, so the result depends on the cell's exact class rather than its
 * base class. Each call returns a new filter bound to the given column.
 */
using System.Windows.Forms;
using ElnoRa.NormeLinGridView.Filters.DateTimeFilter;
using ElnoRa.NormeLinGridView.Filters.IntegerInputFilter;
using ElnoRa.NormeLinGridView.Filters.ProgressBarFilter;
using ElnoRa.NormeLinGridView.Filters.TextBoxFilter;

namespace ElnoRa.NormeLinGridView.Filters.Base {
  public static class DataGridViewFilterBuilder {
    public static BaseFilter BuildFilter(DataGridViewColumn column, NormeLinGridViewFilterMenuHeaderCellNew filterCell) {
      // filterCell must not be null, since GetType is called on it before any check.
      return BuildFilter(column, filterCell.GetType());
    }

    public static BaseFilter BuildFilter(DataGridViewColumn column, DataGridViewFilterMenuHeaderCell filterCell) {
      return BuildFilter(column, filterCell.GetType());
    }

    private static BaseFilter BuildFilter(DataGridViewColumn column, System.Type headerCell) {
      // Only the unqualified class name is compared, so a class derived from one of these cells,
      // with a different name, is not matched here.
      switch (headerCell.Name) {
        case nameof(NormeLinGridViewFilterMenuHeaderCellNew):
          return new DropDownFilter(column);
        case nameof(NormeLinGridViewTextBoxFilterMenuHeaderCellNew):
          return new TextContainsFilter(column);
        case nameof(NormeLinGridViewTimeInputFilterMenuHeaderCellNew):
          return new TimeSpanEqualFilter(column);
        case nameof(NormeLinGridViewDateTimeFilterMenuHeaderCellNew):
          return new DateTimeEqualFilter(column);
        case nameof(NormeLinGridViewDateTimeInputFilterMenuHeaderCellNew):
          return new DateTimeInputEqualFilter(column);
        case nameof(NormeLinGridViewIntegerInputFilterMenuHeaderCellNew):
          return new IntEqualFilter(column);
        case nameof(NormeLinGridViewProgresBarFilterMenuHeaderCellNewSup):
          return new ProgressSupFilter(column);
        case nameof(NormeLinGridViewProgresBarFilterMenuHeaderCellNewSupOrEqual):
          return new ProgressSupOrEqualFilter(column);
        case nameof(NormeLinGridViewIntegerInputFilterMenuHeaderCellNewInf):
          return new IntInfFilter(column);
        default:
          // Any unmatched cell type, including a plain DataGridViewFilterMenuHeaderCell, falls
          // back to a text-contains filter.
          return new TextContainsFilter(column);
      }
    }
  }
}
