using log4net.Core;
using log4net.Repository.Hierarchy;

namespace Ixtelin.DalveLioCommon
{
    /// <summary>
    /// ILog that drops every call: a hierarchy that was never configured logs nothing.
    /// </summary>
    public class EmptyLogger : LogImpl
    {
        /// <summary>
        /// The logger comes from a new hierarchy, not the default repository.
        /// </summary>
        public EmptyLogger()
            : base(new Hierarchy().GetLogger(nameof(EmptyLogger)))
        {
        }
    }
}
