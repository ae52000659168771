// Stand-in for DlhSoft.Windows.Controls.TimeScaleTextFormatProvider of the DlhSoft Gantt chart library (not served by
// any registry): writes the header text of a time scale cell.
using System;

namespace DlhSoft.Windows.Controls
{
    public delegate string TimeScaleTextFormatProvider(DateTime dateTime);
}
