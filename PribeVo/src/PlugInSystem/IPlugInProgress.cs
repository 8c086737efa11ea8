/*
 * Lets a plug-in report progress through a standard ProgressChanged event.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace PribeVo.PlugInSystem
{
    public interface IPlugInProgress
    {
        event ProgressChangedEventHandler ReportProgress;
    }
}
