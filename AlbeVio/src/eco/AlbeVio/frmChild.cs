using System.Windows.Forms;

namespace PribeVo.eco.AlbeVio
{
    /// <summary>
    /// Plain MDI child window that hosts a plug-in control (see frmMain.AddControl).
    /// </summary>
    public class frmChild : Form
    {
    }
}
