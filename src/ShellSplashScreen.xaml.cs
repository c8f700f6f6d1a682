/*
 * Shows a splash window that acts as the application's main window until the shell is ready. It
 * subscribes to events from the event aggregator, all delivered on the UI thread. Taskbar progress
 * events update the taskbar progress display. Manifest download begin and end events are reference
 * counted, so a wait cursor is shown and the splash content stops taking input while at least one
 * download is running. The close-splash event shows the shell and makes it the main window, and
 * the splash closes itself about a second after the shell first renders.
 */
using Microsoft.Practices.Prism.Events;
using Unity;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Ixtelin.DalveLioCommon;
using System.Reflection;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Threading.Tasks;

namespace Ixtelin.DalveLioApp
{
    /// <summary>
    /// Interaction logic for ShellSplashScreen.xaml
    /// </summary>
    public partial class ShellSplashScreen : Window
    {
        private readonly IEventAggregator eventAggregator;
        private readonly Shell shell;
        private readonly IUnityContainer unityContainer;
        private object cursorLock = new object();
        /// <summary>
        /// Begin events increment the count and end events decrement it; the cursor changes only
        /// when the count moves from 0 to 1 or back to 0.
        /// </summary>
        private int inProgressCount = 0; // reference counting for cursor changes

        public ShellSplashScreen(IEventAggregator eventAggregator, Shell shell, IUnityContainer unityContainer)
        {
            this.InitializeComponent();
            this.Background = Brushes.Transparent; // fix for visual artifact during minimize

            this.eventAggregator = eventAggregator;
            this.shell = shell;
            this.unityContainer = unityContainer;
            Application.Current.MainWindow = this;

            // Taskbar progress events
            eventAggregator.GetEvent<TaskbarProgressEvent>().Subscribe(OnTaskbarProgressEvent, ThreadOption.UIThread);

            // Cursor change on manifest download events
            eventAggregator.GetEvent<ManifestDownloadEvent>().Subscribe(OnManifestDownloadEvent, ThreadOption.UIThread);

            // Subscribe for close splash screen event
            eventAggregator.GetEvent<CloseSplashScreenEvent>().Subscribe(OnCloseSplashScreenEvent, ThreadOption.UIThread);
        }

        /// <summary>
        /// Open @shell and change main window
        /// </summary>
        private void OnCloseSplashScreenEvent(EventArgs args)
        {
            shell.ContentRendered += ShellOnContentRendered;
            shell.Show();
            // The splash is activated again after the shell opens and is then owned by the shell,
            // so it stays in front of the shell until it closes.
            this.Activate();
            this.Owner = shell;
            // Once the shell is the main window, the check in ShellSplashScreenOnClosing fails, so
            // closing the splash leaves the shell open.
            Application.Current.MainWindow = shell;
        }

        private void OnManifestDownloadEvent(ManifestDownloadEventArgs args)
        {
            // Uses a lock around the counter and the cursor and hit-test changes so that they are
            // updated together.
            lock (cursorLock)
            {
                if (args.IsBeginning)
                    inProgressCount++;
                else
                    inProgressCount--;

                // For example, two begins and then two ends give counts 1 (wait cursor), 2, 1 and
                // 0 (arrow cursor). Only the first and the last change anything.
                if (inProgressCount == 0)
                {
                    Application.Current.MainWindow.Cursor = Cursors.Arrow;
                    // The cursor is applied to the current main window, which may already be the
                    // shell, but hit testing is turned back on for the splash's own content.
                    var control = (this.MainContent.Content as IxtelinWindowControlBase)?.Content as UIElement;
                    if (control != null)
                        control.IsHitTestVisible = true;
                }

                else if (args.IsBeginning && inProgressCount == 1)
                {
                    Application.Current.MainWindow.Cursor = Cursors.Wait;
                    var control = (this.MainContent.Content as IxtelinWindowControlBase)?.Content as UIElement;
                    if (control != null)
                        control.IsHitTestVisible = false;
                }

            }
        }

        private void OnTaskbarProgressEvent(TaskbarProgressEventArgs args)
        {
            this.TaskbarItemInfo.ProgressState = args.State;
            this.TaskbarItemInfo.ProgressValue = args.Progress;
        }

        private void ShellOnContentRendered(object sender, EventArgs eventArgs)
        {
            // Unsubscribing makes the delayed close run only for the shell's first render.
            this.shell.ContentRendered -= ShellOnContentRendered;

            // The one-second wait runs on a background task so the UI thread is not blocked, and
            // Close is marshalled back through the dispatcher.
            Task.Factory.StartNew(() =>
            {
                System.Threading.Thread.Sleep(1000);
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(this.Close));
            });
        }

        private void ShellSplashScreenOnClosing(object sender, CancelEventArgs e)
        {
            // If the splash is closed while it is still the main window, meaning before the shell
            // took over, the shell is closed as well.
            if (Application.Current.MainWindow == this)
            {
                shell.Close();
            }
        }
    }
}
