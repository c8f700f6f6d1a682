// Stand-in for Prism 4's IModule and UnityBootstrapper.
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Unity;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }
}

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public abstract class UnityBootstrapper
    {
        protected IUnityContainer Container { get; private set; }

        /// <summary>
        /// This Run only registers two singletons, creates the shell and initializes modules;
        /// Prism's also sets up logging, the module catalog and region adapters.
        /// </summary>
        public void Run()
        {
            this.Container = new UnityContainer();
            this.Container.RegisterSingleton<IEventAggregator, EventAggregator>();
            this.Container.RegisterSingleton<IRegionManager, RegionManager>();
            this.CreateShell();
            this.InitializeModules();
        }

        protected abstract DependencyObject CreateShell();

        protected abstract void InitializeModules();
    }
}
