using System.Windows.Forms;

namespace Faster.WinPvZ
{
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();
        }
    }
}
