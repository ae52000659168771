// Stand-in for DevComponents.DotNetBar.Schedule.AppointmentCategoryColor of the DevComponents DotNetBar schedule
// library (not served by any registry): the text, border and fill colours an entry of a category is drawn with.
using System.Drawing;

namespace DevComponents.DotNetBar.Schedule
{
    public class AppointmentCategoryColor
    {
        public AppointmentCategoryColor(string colorName, Color textColor, Color borderColor, ColorDef backColor)
        {
            ColorName = colorName;
            TextColor = textColor;
            BorderColor = borderColor;
            BackColor = backColor;
        }

        public string ColorName { get; set; }

        public Color TextColor { get; set; }

        public Color BorderColor { get; set; }

        public ColorDef BackColor { get; set; }
    }
}
