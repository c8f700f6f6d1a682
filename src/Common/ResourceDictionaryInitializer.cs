/*
 * Merges the shared resource dictionary into the running application's resources, so
 * Application.Current must exist before Initialize is called.
 */
using System;
using System.Windows;

namespace Ixtelin.DalveLioCommon
{
    public static class ResourceDictionaryInitializer
    {
        public static void Initialize()
        {
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("/DalveLio;component/Common/ResourceDictionary.xaml", UriKind.Relative)
            });
        }
    }
}
