/*
 * Hosts the WPF installer through the Visual Basic application framework's single-instance
 * support. The first launch creates and runs InstallerApp. Each later launch is routed to
 * OnStartupNextInstance in this process, which brings the existing window to the front.
 */
using Microsoft.VisualBasic.ApplicationServices;
using System.Windows.Interop;
using Ixtelin.DalveLioCommon;

namespace Ixtelin.DalveLioApp
{
    public class SingleInstanceManager : WindowsFormsApplicationBase
    {
        InstallerApp app;

        public SingleInstanceManager()
        {
            this.IsSingleInstance = true;
        }
        protected override bool OnStartup(Microsoft.VisualBasic.ApplicationServices.StartupEventArgs e)
        {
            app = new InstallerApp();
            app.Run();

            // app.Run returns only when the WPF application exits; returning false stops the
            // framework from starting its own main form.
            return false;
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            base.OnStartupNextInstance(eventArgs);
            app.Activate();
        }
    }
}
