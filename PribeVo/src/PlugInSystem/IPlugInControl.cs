/*
 * Lets a plug-in expose a Windows Forms control to the host.
 */
using System.Windows.Forms;

namespace PribeVo.PlugInSystem
{
    public interface IPlugInControl
    {
        Control Control
        { get; }
    }
}
