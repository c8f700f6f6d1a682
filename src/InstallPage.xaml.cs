using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Xml.Linq;
using Microsoft.Practices.Prism.Events;
using Unity;
using Ixtelin.DalveLioCommon;

namespace Ixtelin.DalveLioApp
{
    /// <summary>
    /// Reads the manifest and installs its files into the install folder.
    /// </summary>
    public partial class InstallPage : IxtelinWindowControlBase
    {
        private readonly IEventAggregator eventAggregator;
        private readonly bool canShowDevice;
        /// <summary>
        /// A missing ManifestUrl setting makes the page's construction throw.
        /// </summary>
        private readonly Uri manifestUri = new Uri(ConfigurationManager.AppSettings["ManifestUrl"]);
        /// <summary>
        /// Stays null until the manifest is read; the install button is enabled only after it is
        /// set.
        /// </summary>
        private string[] fileNames;

        public InstallPage(IEventAggregator eventAggregator, [Dependency("CanShowDevice")] bool canShowDevice)
        {
            this.InitializeComponent();
            this.eventAggregator = eventAggregator;
            this.canShowDevice = canShowDevice;
        }

        private async void OnLoaded(object sender, RoutedEventArgs e)
        {
            var manifestDownloadEvent = this.eventAggregator.GetEvent<ManifestDownloadEvent>();
            // Subscribers always get a begin and an end notice, because the end notice is
            // published in the finally.
            manifestDownloadEvent.Publish(new ManifestDownloadEventArgs { IsBeginning = true });
            try
            {
                using (var client = new WebClient())
                {
                    var manifest = XDocument.Parse(await client.DownloadStringTaskAsync(this.manifestUri)).Root;
                    // A missing Device attribute gives null text.
                    if (this.canShowDevice)
                        this.DeviceText.Text = (string)manifest.Attribute("Device");

                    // A File element without a Name attribute gives a null entry.
                    this.fileNames = manifest.Elements("File").Select(file => (string)file.Attribute("Name")).ToArray();
                    // Enabled last, so a failure anywhere above leaves install unavailable.
                    this.InstallButton.IsEnabled = true;
                }
            }
            catch (Exception exception)
            {
                // Any download or parse failure is shown here instead of failing the page.
                this.MessageText.Text = exception.Message;
            }
            finally
            {
                manifestDownloadEvent.Publish(new ManifestDownloadEventArgs { IsBeginning = false });
            }
        }

        private void OnInstallClick(object sender, RoutedEventArgs e)
        {
            this.Progress.Start(this.eventAggregator, this.FirstPart, report =>
            {
                var folder = ProgressPart.InstallFolder;
                using (var client = new WebClient())
                {
                    for (var i = 0; i < this.fileNames.Length; i++)
                    {
                        var target = Path.Combine(folder, this.fileNames[i]);
                        // Names may include subfolders, so the target folder is created first.
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        // Names resolve against the manifest URI: "lib/a.dll" beside
                        // ".../app/manifest.xml" gives ".../app/lib/a.dll".
                        client.DownloadFile(new Uri(this.manifestUri, this.fileNames[i]), target);
                        // Reports after each file: 3 files give 1/3, 2/3, 1; an empty list reports
                        // nothing.
                        report((i + 1.0) / this.fileNames.Length);
                    }
                }
            }, "DalveLio is installed.");
        }
    }
}
