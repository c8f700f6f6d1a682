using Ixtelin.DalveLioCommon;

namespace Ixtelin.DalveLioApp
{
    public partial class InstallPage : IxtelinWindowControlBase
    {
        public InstallPage()
        {
            this.InitializeComponent();
        }
    }
}
