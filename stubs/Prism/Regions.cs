// Stand-in for Prism 4's regions: a region is a named ContentControl, and a view becomes its Content.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionManager AddToRegion(string regionName, object view);
    }

    public class RegionManager : IRegionManager
    {
        private static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager));

        private readonly Dictionary<string, ContentControl> regions = new Dictionary<string, ContentControl>();

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        /// <summary>
        /// Prism creates regions lazily, but this stub registers the target at once, so its
        /// RegionName must already be set.
        /// </summary>
        public static void SetRegionManager(DependencyObject target, IRegionManager value)
        {
            ((RegionManager)value).regions[(string)target.GetValue(RegionNameProperty)] = (ContentControl)target;
        }

        public IRegionManager AddToRegion(string regionName, object view)
        {
            this.regions[regionName].Content = view;
            return this;
        }
    }
}
