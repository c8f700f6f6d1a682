/*
 * Starts the WPF installer. It first registers a resolver that loads any assembly the runtime
 * cannot find from a DLL embedded in this executable's manifest resources. It then reads the
 * uninstall, device and culture switches from the command line, initializes the resource
 * dictionary and passes the switches to the bootstrapper. Activate is used to restore and focus
 * the main window when a later launch is redirected to this running instance.
 */
using Microsoft.Practices.Prism.Events;
using Unity;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using Ixtelin.DalveLioCommon;
using MessageBox = System.Windows.MessageBox;

namespace Ixtelin.DalveLioApp
{
    public class InstallerApp : Application
    {
        /// <summary>
        /// Restores the window from minimized before activating it, so a second launch brings the
        /// running installer visibly to the front.
        /// </summary>
        public void Activate()
        {
            MainWindow.WindowState = WindowState.Normal;
            MainWindow.Activate();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Instruct CLR to load in the correct assemblies
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var thisExe = Assembly.GetExecutingAssembly();
                var resName = string.Format("Ixtelin.DalveLioApp.DllReferences.{0}.dll", new AssemblyName(args.Name).Name);

                using (var stream = thisExe.GetManifestResourceStream(resName))
                {
                    if (stream != null && stream != Stream.Null)
                    {
                        var assemblyData = new Byte[stream.Length];
                        stream.Read(assemblyData, 0, assemblyData.Length);
                        return Assembly.Load(assemblyData);
                    }

                    // Returning null when no embedded copy exists lets the runtime continue with
                    // its normal load failure.
                    return null;
                }
            };

            // Switches are matched exactly and case-sensitively, so "/U" or "-u" is not treated as
            // uninstall.
            var isUninstall = e.Args.Any(a => a.Equals("/uninstall") || a.Equals("/u"));
            var showDevice = e.Args.Any(a => a.Equals("/showdevice"));
            var hasCulture = e.Args.Any(a => a.Equals("/culture"));

            var culture = string.Empty;
            try
            {
                // The culture is the argument after "/culture"; when "/culture" is the last
                // argument, the index is out of range and the empty catch leaves culture empty.
                if (hasCulture)
                    culture = e.Args[Array.IndexOf(e.Args, "/culture") + 1];
            }
            catch (Exception)
            {
            }

            //Initialize Resource Dictionary
            ResourceDictionaryInitializer.Initialize();

            BootStrapperInitializer.Initialize(isUninstall, showDevice, culture);
        }
    }
}
