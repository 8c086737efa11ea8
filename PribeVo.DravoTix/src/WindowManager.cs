/*
 * Re-applies localized resources from a ComponentResourceManager to WinForms controls and
 * tooltips, so a form's text can switch culture while it is open. SetNewLanguage walks a control
 * collection and applies resources keyed by each control's Name. It then descends into ListView
 * items and columns, strip items and their drop-downs, or child controls. The
 * ToolStripItemCollection overload recurses through menu items. Every resource lookup sits in its
 * own try/catch, so a missing entry or failing item is skipped and the walk goes on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace PribeVo.DravoTix
{
    public class WindowManager
    {
        /// <summary>
        /// Only controls that already show a non-empty tooltip are changed; their new text is read
        /// from the key Name + ".ToolTipText" in the given culture, so a control whose Name is
        /// "okButton" uses "okButton.ToolTipText".
        /// </summary>
        public static void SetToolTipLanguage(ToolTip tooltip, System.Collections.ICollection controls, System.ComponentModel.ComponentResourceManager resources, System.Globalization.CultureInfo culture)
        {
            foreach (Control c in controls)
            {
                try
                {
                    if (tooltip.GetToolTip(c).Length > 0)
                    {
                        tooltip.SetToolTip(c, resources.GetString(c.Name + ".ToolTipText", culture));
                    }
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Types are tested in order, and StatusStrip is tested before ToolStrip because it derives
        /// from ToolStrip; StatusStrip items are localized but their drop-downs are not visited.
        /// </summary>
        public static void SetNewLanguage(System.Collections.ICollection controls, System.ComponentModel.ComponentResourceManager resources, System.Globalization.CultureInfo culture)
        {
            foreach (Control cntrl in controls)
            {
                try
                {
                    resources.ApplyResources(cntrl, cntrl.Name, culture);
                }
                catch (Exception) { }
                if (cntrl is ListView)
                {
                    foreach (ListViewItem item in ((ListView)cntrl).Items)
                    {
                        try
                        {
                            resources.ApplyResources(item, item.Name, culture);
                        }
                        catch (Exception) { }
                    }
                    foreach (ColumnHeader item in ((ListView)cntrl).Columns)
                    {
                        try
                        {
                            resources.ApplyResources(item, item.Name, culture);
                        }
                        catch (Exception) { }
                    }
                }
                else if (cntrl is StatusStrip)
                {
                    foreach (ToolStripItem item in ((StatusStrip)cntrl).Items)
                    {
                        try
                        {
                            resources.ApplyResources(item, item.Name, culture);
                        }
                        catch (Exception) { }
                    }

                }
                else if (cntrl is ToolStrip)
                {
                    foreach (ToolStripItem item in ((ToolStrip)cntrl).Items)
                    {
                        try
                        {
                            resources.ApplyResources(item, item.Name, culture);
                        }
                        catch (Exception) { }
                        // DropDownItems is a ToolStripItemCollection, so this call goes to the
                        // overload below rather than back into this method.
                        if (item is ToolStripDropDownItem && ((ToolStripDropDownItem)item).DropDownItems.Count > 0)
                            SetNewLanguage(((ToolStripDropDownItem)item).DropDownItems, resources, culture);
                    }

                }
                else if (cntrl is MenuStrip)
                {
                    foreach (ToolStripMenuItem item in ((MenuStrip)cntrl).Items)
                    {
                        try
                        {
                            resources.ApplyResources(item, item.Name, culture);
                        }
                        catch (Exception) { }
                        if (item.DropDownItems.Count > 0)
                            SetNewLanguage(item.DropDownItems, resources, culture);
                    }

                }
                else
                {
                    // Container controls such as panels recurse into their children, so nested
                    // controls at any depth are localized; list and strip controls take the
                    // branches above and never reach their Controls collection here.
                    if (cntrl.Controls != null && cntrl.Controls.Count > 0)
                        SetNewLanguage(cntrl.Controls, resources, culture);
                }
                try
                {
                    // Repaints the control so text applied from resources shows at once.
                    cntrl.Refresh();
                }
                catch (Exception) { }
            }
        }
        public static void SetNewLanguage(ToolStripItemCollection controls, System.ComponentModel.ComponentResourceManager resources, System.Globalization.CultureInfo culture)
        {
            // Items that are not ToolStripMenuItem fail the cast, and items whose resources fail
            // to apply also land in the catch. In both cases current is reset to null, so their
            // drop-downs are skipped.
            ToolStripMenuItem current = null;
            foreach (object item in controls)
            {
                try
                {
                    current = (ToolStripMenuItem)item;
                    resources.ApplyResources(current, current.Name, culture);
                }
                catch (Exception) { current = null; }
                if (current != null && current.DropDownItems != null && current.DropDownItems.Count > 0)
                    SetNewLanguage(current.DropDownItems, resources, culture);
            }
        }
    }
}
