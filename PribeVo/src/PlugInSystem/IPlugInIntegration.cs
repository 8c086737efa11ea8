/*
 * Extends IPlugIn with toolbar items, menu items, a parent menu name and an image, for placing the
 * plug-in in the host's menus and toolbars.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PribeVo.PlugInSystem
{
    public interface IPlugInIntegration : IPlugIn
    {
        ToolStripItem[] ToolStripItems
        { get; }

        ToolStripItem[] MenuItems
        { get; }

        string MenuItemParentName
        { get; }

        Image MenuImage
        { get; }
    }
}
