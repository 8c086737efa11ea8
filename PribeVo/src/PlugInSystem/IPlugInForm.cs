/*
 * Lets a plug-in expose a whole Windows Forms form.
 */
using System.Windows.Forms;

namespace PribeVo.PlugInSystem
{
    public interface IPlugInForm
    {
        Form Form
        { get; }
    }
}
