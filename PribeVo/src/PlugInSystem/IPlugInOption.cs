/*
 * Gives a plug-in a named control for an options page.
 */
using System.Windows.Forms;

namespace PribeVo.PlugInSystem
{
    public interface IPlugInOption
    {
        string OptionName
        { get; }

        Control OptionsControl
        { get; }
    }
}
