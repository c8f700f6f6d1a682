/*
 * A reusable progress view. Start hides the page's first part, shows this part and runs a job on a
 * thread-pool thread, passing it a callback that forwards each value to the taskbar event and to
 * the bar on the UI thread. Success shows the done message; an exception shows its message and a
 * back button that returns to the first part. Start must run before the back button is clicked,
 * since it stores the aggregator and first part that the handler uses.
 */
using System;
using System.Configuration;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shell;
using Microsoft.Practices.Prism.Events;
using Ixtelin.DalveLioCommon;

namespace Ixtelin.DalveLioApp
{
    /// <summary>
    /// The progress part of the install and uninstall pages.
    /// </summary>
    public partial class ProgressPart : UserControl
    {
        private IEventAggregator eventAggregator;
        private UIElement firstPart;

        public ProgressPart()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Read on each access from the InstallFolder app setting with %VAR% references expanded; a
        /// missing setting gives null, and ExpandEnvironmentVariables then throws.
        /// </summary>
        public static string InstallFolder =>
            Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings["InstallFolder"]);

        /// <summary>
        /// Slides from @firstPart to this part and runs @job off the UI thread; @job reports its progress from 0 to 1.
        /// </summary>
        public async void Start(IEventAggregator eventAggregator, UIElement firstPart, Action<Action<double>> job, string doneMessage)
        {
            this.eventAggregator = eventAggregator;
            this.firstPart = firstPart;
            eventAggregator.GetEvent<NavigatePageEvent>().Publish(new NavigatePageEventArgs { Direction = NavigationDirection.Next });
            firstPart.Visibility = Visibility.Collapsed;
            this.Visibility = Visibility.Visible;
            this.BackButton.Visibility = Visibility.Collapsed;
            this.MessageText.Text = string.Empty;
            this.Bar.Value = 0;

            var taskbarProgressEvent = eventAggregator.GetEvent<TaskbarProgressEvent>();
            try
            {
                // The callback runs on the pool thread, so the bar is set through BeginInvoke;
                // after the await, code resumes on the UI thread, so MessageText can be set
                // directly.
                await Task.Run(() => job(progress =>
                {
                    taskbarProgressEvent.Publish(new TaskbarProgressEventArgs { State = TaskbarItemProgressState.Normal, Progress = progress });
                    this.Dispatcher.BeginInvoke(new Action(() => this.Bar.Value = progress));
                }));
                taskbarProgressEvent.Publish(new TaskbarProgressEventArgs { State = TaskbarItemProgressState.None });
                this.MessageText.Text = doneMessage;
            }
            catch (Exception exception)
            {
                taskbarProgressEvent.Publish(new TaskbarProgressEventArgs { State = TaskbarItemProgressState.Error, Progress = this.Bar.Value });
                this.MessageText.Text = exception.Message;
                this.BackButton.Visibility = Visibility.Visible;
            }
        }

        private void OnBackClick(object sender, RoutedEventArgs e)
        {
            this.eventAggregator.GetEvent<NavigatePageEvent>().Publish(new NavigatePageEventArgs { Direction = NavigationDirection.Previous });
            this.Visibility = Visibility.Collapsed;
            this.firstPart.Visibility = Visibility.Visible;
        }
    }
}
