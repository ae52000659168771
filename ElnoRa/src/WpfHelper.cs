/*
 * Searches a WPF visual tree for the first ScrollViewer and returns it, or null when the tree
 * holds none.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ElnoRa
{
    public class WpfHelper
    {
        public static ScrollViewer GetScrollbar(DependencyObject dep)
        {
            DependencyObject child = null;
            int i = 0;
            while (i < VisualTreeHelper.GetChildrenCount(dep))
            {
                child = VisualTreeHelper.GetChild(dep, i);
                if (child != null & child is ScrollViewer)
                    return child as ScrollViewer;
                else
                {
                    // Recursing before moving to the next sibling makes the search depth first.
                    var cc = GetScrollbar(child);
                    if (cc != null)
                        return cc;
                }
                i++;
            }
            return null;
        }
    }
}
