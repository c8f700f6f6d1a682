using Ixtelin.DalveLioCommon;

namespace Ixtelin.DalveLioApp
{
    public partial class UninstallPage : IxtelinWindowControlBase
    {
        public UninstallPage()
        {
            this.InitializeComponent();
        }
    }
}
