/*
 * The uninstall page hands ProgressPart a job that deletes each file under the configured install
 * folder, reporting after each one, then removes the folder itself.
 */
using System.IO;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Ixtelin.DalveLioCommon;

namespace Ixtelin.DalveLioApp
{
    /// <summary>
    /// Deletes the files of the install folder, then the folder.
    /// </summary>
    public partial class UninstallPage : IxtelinWindowControlBase
    {
        private readonly IEventAggregator eventAggregator;

        public UninstallPage(IEventAggregator eventAggregator)
        {
            this.InitializeComponent();
            this.eventAggregator = eventAggregator;
        }

        private void OnUninstallClick(object sender, RoutedEventArgs e)
        {
            this.Progress.Start(this.eventAggregator, this.FirstPart, report =>
            {
                var folder = ProgressPart.InstallFolder;
                var files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
                for (var i = 0; i < files.Length; i++)
                {
                    File.Delete(files[i]);
                    // Reports the share deleted so far: with 4 files this gives 0.25, 0.5, 0.75
                    // and 1. An empty folder reports nothing, and a failing delete stops the loop
                    // and is shown by ProgressPart.
                    report((i + 1.0) / files.Length);
                }

                // Recursive, so the subfolders that the loop emptied are removed as well.
                Directory.Delete(folder, true);
            }, "DalveLio is uninstalled.");
        }
    }
}
