/*
 * Prism modules that, when initialized, apply the culture registered as "Culture" to the current
 * thread, resolve a page from the container, place it in the shell's MainRegion and then publish
 * the splash-screen close event. MainModuleUninstall differs only in which page type is resolved.
 */
using System;
using System.Globalization;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Ixtelin.DalveLioCommon;

namespace Ixtelin.DalveLioApp
{
    /// <summary>
    /// Shows the install page in the shell's MainRegion, then closes the splash screen.
    /// </summary>
    public class MainModule : IModule
    {
        private readonly IUnityContainer unityContainer;

        public MainModule(IUnityContainer unityContainer)
        {
            this.unityContainer = unityContainer;
        }

        /// <summary>
        /// The page is resolved through the container so its constructor dependencies, such as
        /// UninstallPage's IEventAggregator, are injected; subclasses override this to choose the
        /// page.
        /// </summary>
        protected virtual Type PageType => typeof(InstallPage);

        public void Initialize()
        {
            // Registered by the bootstrapper after this module was built
            var culture = this.unityContainer.Resolve<string>("Culture");
            // A null or empty name leaves the thread's culture unchanged; an unknown name makes
            // the CultureInfo constructor throw.
            if (!string.IsNullOrEmpty(culture))
            {
                var cultureInfo = new CultureInfo(culture);
                // Both cultures are set before the page is built, and only on the calling thread.
                Thread.CurrentThread.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
            }

            var page = this.unityContainer.Resolve(this.PageType);
            this.unityContainer.Resolve<IRegionManager>().AddToRegion("MainRegion", page);
            // Published only after the page is in the region, so the splash screen closes once the
            // page is in place.
            this.unityContainer.Resolve<IEventAggregator>().GetEvent<CloseSplashScreenEvent>().Publish(EventArgs.Empty);
        }
    }

    /// <summary>
    /// MainModule with the uninstall page.
    /// </summary>
    public class MainModuleUninstall : MainModule
    {
        public MainModuleUninstall(IUnityContainer unityContainer)
            : base(unityContainer)
        {
        }

        protected override Type PageType => typeof(UninstallPage);
    }
}
