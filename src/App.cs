using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using log4net;
using Ixtelin.DalveLioCommon;

namespace Ixtelin.DalveLioApp;

public class App : Application, IComponentConnector
{
	private bool _contentLoaded;

	private App()
	{
		InitializeComponent();
	}

	[STAThread]
	private static void Main(string[] args)
	{
		try
		{
			Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.Create);
			Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
			Environment.GetFolderPath(Environment.SpecialFolder.MyMusic, Environment.SpecialFolderOption.Create);
			Environment.GetFolderPath(Environment.SpecialFolder.MyVideos, Environment.SpecialFolderOption.Create);
			Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, Environment.SpecialFolderOption.Create);
		}
		catch (Exception)
		{
		}
		System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.ThrowException);
		AppDomain.CurrentDomain.UnhandledException += delegate(object sender, UnhandledExceptionEventArgs e)
		{
			ILog log = null;
			try
			{
				using Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ixtelin.DalveLioApp.config.log4net");
				if (stream != Stream.Null && stream != null)
				{
					log4net.GlobalContext.Properties["LogPath"] = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
					log4net.Config.XmlConfigurator.Configure(stream);
					log = LogManager.GetLogger("DalveLio");
				}
			}
			catch (Exception)
			{
				log = new EmptyLogger();
			}
			log?.Fatal("Unhandled Exception", (Exception)e.ExceptionObject);
		};
		new SingleInstanceManager().Run(args);
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	public void InitializeComponent()
	{
		if (!_contentLoaded)
		{
			_contentLoaded = true;
			System.Uri resourceLocator = new System.Uri("/DalveLio;component/app.xaml", System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocator);
		}
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void IComponentConnector.Connect(int connectionId, object target)
	{
		_contentLoaded = true;
	}
}
