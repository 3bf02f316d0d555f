/*
 * Confirmation dialog where cancel only closes, while upgrade returns OK so the caller can tell
 * the two apart.
 */
using System.Windows.Forms;

namespace GaldeRelWin.Forms
{
    public partial class ConfirmFrom : Sunny.UI.UIForm
    {
        /// <summary>
        /// 构造
        /// </summary>
        public ConfirmFrom()
        {
            InitializeComponent();
        }

        private void btnclsoe_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnconfirm_Click(object sender, System.EventArgs e)
        {
            // Set before Close so that ShowDialog returns OK to the caller.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
