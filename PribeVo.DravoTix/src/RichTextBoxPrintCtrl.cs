using System.Windows.Forms;

namespace PribeVo.DravoTix
{
    /// <summary>
    /// A rich text box used for texts that may be printed; the program uses it as a plain
    /// RichTextBox (Text, ReadOnly).
    /// </summary>
    public class RichTextBoxPrintCtrl : RichTextBox
    {
    }
}
