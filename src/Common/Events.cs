/*
 * Prism events and payloads passed through the shared event aggregator. ProgressPart publishes
 * taskbar progress and page navigation, and MainModule publishes the request to close the splash
 * screen.
 */
using System;
using System.Windows.Shell;
using Microsoft.Practices.Prism.Events;

namespace Ixtelin.DalveLioCommon
{
    public class TaskbarProgressEvent : CompositePresentationEvent<TaskbarProgressEventArgs>
    {
    }

    public class TaskbarProgressEventArgs
    {
        public TaskbarItemProgressState State { get; set; }

        /// <summary>
        /// A fraction from 0 to 1, as ProgressPart's job reports it; on error it carries the bar's
        /// last value, and with state None it stays at 0.
        /// </summary>
        public double Progress { get; set; }
    }

    public class NavigatePageEvent : CompositePresentationEvent<NavigatePageEventArgs>
    {
    }

    public class NavigatePageEventArgs
    {
        public NavigationDirection Direction { get; set; }
    }

    public enum NavigationDirection
    {
        Next,
        Previous
    }

    public class ManifestDownloadEvent : CompositePresentationEvent<ManifestDownloadEventArgs>
    {
    }

    public class ManifestDownloadEventArgs
    {
        public bool IsBeginning { get; set; }
    }

    public class CloseSplashScreenEvent : CompositePresentationEvent<EventArgs>
    {
    }
}
