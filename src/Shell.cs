using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Ixtelin.DalveLioCommon;

namespace Ixtelin.DalveLioApp;

public class Shell : Window, IComponentConnector
{
	private readonly IEventAggregator eventAggregator;

	private Border border;

	private int inProgressCount;

	private Storyboard scrollToNextStoryboard;

	private Storyboard scrollToPreviousStoryboard;

	internal Grid ContentGrid;

	internal Grid MainContentGrid;

	internal ContentControl MainContent;

	internal Grid ScreenShotGrid;

	internal Rectangle ScreenShotImage;

	internal Grid TitleBarDummyObject;

	internal Border GridMain;

	internal Grid GridMainInsiderBorder;

	internal Grid GridMainRectTitleBar;

	internal Rectangle RectTitleBar;

	internal StackPanel StackPanelWindowControls;

	internal Button MinimizeButton;

	internal Button CloseButton;

	internal Viewbox ViewBoxThsLogo;

	internal Grid THSLogoBackground;

	internal Path PathThsLogo;

	internal TextBlock SubTab1;

	private bool _contentLoaded;

	private object cursorLock = new object();

	public Shell(IEventAggregator eventAggregator, IRegionManager regionManager)
	{
		InitializeComponent();
		this.eventAggregator = eventAggregator;
		this.eventAggregator.GetEvent<TaskbarProgressEvent>().Subscribe(OnTaskbarProgressEvent, ThreadOption.UIThread);
		this.eventAggregator.GetEvent<NavigatePageEvent>().Subscribe(OnNavigatePageEvent, ThreadOption.UIThread);
		this.eventAggregator.GetEvent<ManifestDownloadEvent>().Subscribe(OnManifestDownloadEvent, ThreadOption.UIThread);
		scrollToNextStoryboard = FindResource("ScrollToNext") as Storyboard;
		scrollToPreviousStoryboard = FindResource("ScrollToPrevious") as Storyboard;
		RegionManager.SetRegionName(MainContent, "MainRegion");
		RegionManager.SetRegionManager(MainContent, regionManager);
	}

	private void OnManifestDownloadEvent(ManifestDownloadEventArgs args)
	{
		lock (cursorLock)
		{
			if (args.IsBeginning)
			{
				inProgressCount++;
			}
			else
			{
				inProgressCount--;
			}
			if (inProgressCount == 0)
			{
				System.Windows.Application.Current.MainWindow.Cursor = System.Windows.Input.Cursors.Arrow;
				if ((MainContent.Content as IxtelinWindowControlBase)?.Content is UIElement content)
				{
					content.IsHitTestVisible = true;
				}
			}
			else if (args.IsBeginning && inProgressCount == 1)
			{
				System.Windows.Application.Current.MainWindow.Cursor = System.Windows.Input.Cursors.Wait;
				if ((MainContent.Content as IxtelinWindowControlBase)?.Content is UIElement content2)
				{
					content2.IsHitTestVisible = false;
				}
			}
		}
	}

	private void OnNavigatePageEvent(NavigatePageEventArgs args)
	{
		if (System.Windows.Forms.SystemInformation.PowerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Offline)
		{
			return;
		}
		border = FindVisualTreeObject.FindChild(MainContent, "GridMain") as Border;
		if (border != null)
		{
			border.BorderThickness = new System.Windows.Thickness(0.0);
		}
		ImageBrush imageBrush = new ImageBrush(System.Windows.Media.Imaging.BitmapFrame.Create(RenderBitmap(MainContent)));
		RenderOptions.SetCachingHint(imageBrush, System.Windows.Media.CachingHint.Cache);
		RenderOptions.SetBitmapScalingMode(imageBrush, System.Windows.Media.BitmapScalingMode.LowQuality);
		imageBrush.Freeze();
		ScreenShotImage.Fill = imageBrush;
		if (args.Direction == NavigationDirection.Next)
		{
			scrollToNextStoryboard.Completed += ScrollToNextStoryboardOnCompleted;
			scrollToNextStoryboard.Begin();
		}
		else
		{
			scrollToPreviousStoryboard.Completed += ScrollToPreviousStoryboardOnCompleted;
			scrollToPreviousStoryboard.Begin();
		}
	}

	private void OnTaskbarProgressEvent(TaskbarProgressEventArgs args)
	{
		base.TaskbarItemInfo.ProgressState = args.State;
		base.TaskbarItemInfo.ProgressValue = args.Progress;
	}

	private System.Windows.Media.Imaging.RenderTargetBitmap RenderBitmap(System.Windows.FrameworkElement element)
	{
		double x = 4.0;
		double y = 0.0;
		int width = (int)element.ActualWidth;
		int height = (int)element.ActualHeight;
		double dpiX = 96.0;
		double dpiY = 96.0;
		System.Windows.Media.PixelFormat pixelFormat = System.Windows.Media.PixelFormats.Default;
		System.Windows.Media.VisualBrush brush = new System.Windows.Media.VisualBrush(element);
		System.Windows.Media.DrawingVisual drawingVisual = new System.Windows.Media.DrawingVisual();
		System.Windows.Media.DrawingContext drawingContext = drawingVisual.RenderOpen();
		drawingContext.DrawRectangle(brush, null, new System.Windows.Rect(x, y, width, height));
		drawingContext.Close();
		System.Windows.Media.Imaging.RenderTargetBitmap renderTargetBitmap = new System.Windows.Media.Imaging.RenderTargetBitmap(width, height, dpiX, dpiY, pixelFormat);
		renderTargetBitmap.Render(drawingVisual);
		return renderTargetBitmap;
	}

	private void ScrollToNextStoryboardOnCompleted(object sender, EventArgs eventArgs)
	{
		if (border != null)
		{
			border.BorderThickness = new System.Windows.Thickness(1.0);
		}
		scrollToNextStoryboard.Completed -= ScrollToNextStoryboardOnCompleted;
	}

	private void ScrollToPreviousStoryboardOnCompleted(object sender, EventArgs eventArgs)
	{
		if (border != null)
		{
			border.BorderThickness = new System.Windows.Thickness(1.0);
		}
		scrollToPreviousStoryboard.Completed -= ScrollToPreviousStoryboardOnCompleted;
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	public void InitializeComponent()
	{
		if (!_contentLoaded)
		{
			_contentLoaded = true;
			System.Uri resourceLocator = new System.Uri("/DalveLio;component/shell.xaml", System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocator);
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	void IComponentConnector.Connect(int connectionId, object target)
	{
		switch (connectionId)
		{
		case 1:
			ContentGrid = (Grid)target;
			break;
		case 2:
			MainContentGrid = (Grid)target;
			break;
		case 3:
			MainContent = (ContentControl)target;
			break;
		case 4:
			ScreenShotGrid = (Grid)target;
			break;
		case 5:
			ScreenShotImage = (Rectangle)target;
			break;
		case 6:
			TitleBarDummyObject = (Grid)target;
			break;
		case 7:
			GridMain = (Border)target;
			break;
		case 8:
			GridMainInsiderBorder = (Grid)target;
			break;
		case 9:
			GridMainRectTitleBar = (Grid)target;
			break;
		case 10:
			RectTitleBar = (Rectangle)target;
			break;
		case 11:
			StackPanelWindowControls = (StackPanel)target;
			break;
		case 12:
			MinimizeButton = (Button)target;
			break;
		case 13:
			CloseButton = (Button)target;
			break;
		case 14:
			ViewBoxThsLogo = (Viewbox)target;
			break;
		case 15:
			THSLogoBackground = (Grid)target;
			break;
		case 16:
			PathThsLogo = (Path)target;
			break;
		case 17:
			SubTab1 = (TextBlock)target;
			break;
		default:
			_contentLoaded = true;
			break;
		}
	}
}
