using System.Windows.Controls;

namespace Ixtelin.DalveLioCommon
{
    /// <summary>
    /// Base of the pages shown in the shell's MainRegion.
    /// </summary>
    public class IxtelinWindowControlBase : UserControl
    {
    }
}
