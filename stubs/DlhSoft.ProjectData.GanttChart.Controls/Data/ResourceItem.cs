// Stand-in for DlhSoft.Windows.Data.ResourceItem of the DlhSoft Gantt chart library (not served by any registry): a
// resource that tasks are assigned to, holding its display content and a tag.
using System.Windows;

namespace DlhSoft.Windows.Data
{
    public class ResourceItem : DependencyObject
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(ResourceItem));
        public static readonly DependencyProperty TagProperty = DependencyProperty.Register("Tag", typeof(object), typeof(ResourceItem));

        public ResourceItem()
        {
        }

        public ResourceItem(object content, int indentation)
        {
            Content = content;
            Indentation = indentation;
        }

        public object Content { get { return GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }

        public object Tag { get { return GetValue(TagProperty); } set { SetValue(TagProperty, value); } }

        public int Indentation { get; set; }

        public Schedule Schedule { get; set; }

        public override string ToString() { return Content == null ? string.Empty : Content.ToString(); }
    }
}
