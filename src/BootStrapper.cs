using System;
using System.Net;
using System.Windows;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Resolution;
using Ixtelin.DalveLioCommon;

namespace Ixtelin.DalveLioApp;

public class BootStrapper : UnityBootstrapper
{
	private bool canShowDevice;

	private bool isUninstallFlag;

	private string customzieCulture = string.Empty;

	public void RunWithUninstall(bool isUninstall, bool canShowDevice, string customzieCulture = "")
	{
		isUninstallFlag = isUninstall;
		this.canShowDevice = canShowDevice;
		this.customzieCulture = customzieCulture;
		Run();
	}

	protected override DependencyObject CreateShell()
	{
		ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
		ShellSplashScreen shellSplashScreen = Unity.UnityContainerExtensions.Resolve<ShellSplashScreen>(base.Container, Array.Empty<ResolverOverride>());
		shellSplashScreen.Show();
		return shellSplashScreen;
	}

	protected override void InitializeModules()
	{
		IModule module = ((!isUninstallFlag) ? ((IModule)Unity.UnityContainerExtensions.Resolve<MainModule>(base.Container, Array.Empty<ResolverOverride>())) : ((IModule)Unity.UnityContainerExtensions.Resolve<MainModuleUninstall>(base.Container, Array.Empty<ResolverOverride>())));
		Unity.UnityContainerExtensions.RegisterInstance<bool>(base.Container, "CanShowDevice", canShowDevice);
		Unity.UnityContainerExtensions.RegisterInstance<string>(base.Container, "Culture", customzieCulture);
		module.Initialize();
	}
}
public static class BootStrapperInitializer
{
	public static void Initialize(bool isUninstall, bool canShowDevice, string customzieCulture = "")
	{
		new BootStrapper().RunWithUninstall(isUninstall, canShowDevice, customzieCulture);
	}
}
