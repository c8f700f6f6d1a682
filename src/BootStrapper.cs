/*
 * Runs the Prism/Unity startup: RunWithUninstall stores the flags and calls Run, which shows a
 * splash screen as the shell via CreateShell, then InitializeModules picks the uninstall or normal
 * module and registers the flags in the container.
 */
using System.Net;
using System.Windows;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Ixtelin.DalveLioCommon;

namespace Ixtelin.DalveLioApp;

public class BootStrapper : UnityBootstrapper
{
	private bool canShowDevice;

	private bool isUninstallFlag;

	private string customCulture = string.Empty;

	public void RunWithUninstall(bool isUninstall, bool canShowDevice, string customCulture = "")
	{
		isUninstallFlag = isUninstall;
		this.canShowDevice = canShowDevice;
		this.customCulture = customCulture;
		Run();
	}

	protected override DependencyObject CreateShell()
	{
		// The OR adds TLS 1.2 and keeps any protocols already enabled.
		ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
		ShellSplashScreen shellSplashScreen = Container.Resolve<ShellSplashScreen>();
		shellSplashScreen.Show();
		return shellSplashScreen;
	}

	protected override void InitializeModules()
	{
		IModule module = !isUninstallFlag ? Container.Resolve<MainModule>() : Container.Resolve<MainModuleUninstall>();
		// These are registered after the module is resolved but before Initialize runs, so
		// Initialize can read them.
		Container.RegisterInstance("CanShowDevice", canShowDevice);
		Container.RegisterInstance("Culture", customCulture);
		module.Initialize();
	}
}
public static class BootStrapperInitializer
{
	public static void Initialize(bool isUninstall, bool canShowDevice, string customCulture = "")
	{
		new BootStrapper().RunWithUninstall(isUninstall, canShowDevice, customCulture);
	}
}
