using System.Windows;
using System.Windows.Media;

namespace Ixtelin.DalveLioCommon
{
    public static class FindVisualTreeObject
    {
        /// <summary>
        /// The first element below @parent in the visual tree named @name, or null.
        /// </summary>
        public static DependencyObject FindChild(DependencyObject parent, string name)
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                // Depth-first, so a match deep under an earlier child wins over a later sibling.
                var found = (child as FrameworkElement)?.Name == name ? child : FindChild(child, name);
                if (found != null)
                    return found;
            }

            return null;
        }
    }
}
