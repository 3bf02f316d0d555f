/*
 * The modal list of connection modes. Each mode of the owning Index page's modelnames is a
 * button; choosing one hands it to the page's ModelChooseChanged, which saves it, and closes.
 */
using Sunny.UI;
using GaldeRel.Actor.Internal.Core;
using GaldeRelWin.Pages;

namespace GaldeRelWin.Selected
{
    /// <summary>
    /// Modal picker for the connection mode; it takes its choices from an owning Index page, so
    /// that page must be set as its Owner.
    /// </summary>
    public class ModelSelected : UIForm
    {
        public ModelSelected()
        {
            Text = "选择模式";
            BackColor = Color.FromArgb(24, 34, 65);
            ClientSize = new Size(360, 260);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            // The buttons are built on Load rather than in the constructor, so an Owner set after
            // construction is seen.
            Load += ModelSelected_Load;
        }

        private void ModelSelected_Load(object sender, EventArgs e)
        {
            // Any other owner, or none, leaves the form with no buttons.
            if (Owner is not Index index) return;

            int top = 50;
            foreach (var mode in index.modelnames)
            {
                var button = new UIButton
                {
                    Text = mode.Value,
                    Tag = mode.Key,
                    Location = new Point(60, top),
                    Size = new Size(240, 40),
                    Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134),
                    Enabled = true,
                };
                if (index.CurrentModel == mode.Key) button.FillColor = Color.Turquoise;
                button.Click += mode_Click;
                Controls.Add(button);
                // Buttons are 40 high with a 20 gap, so their tops fall at 50, 110 and 170.
                top += 60;
            }
        }

        /// <summary>
        /// Buttons exist only under an Index owner, so the Owner cast holds; each button's Tag
        /// holds its mode's key.
        /// </summary>
        private void mode_Click(object sender, EventArgs e)
        {
            ((Index)Owner).ModelChooseChanged((ConnectionMode)((Control)sender).Tag);
            Close();
        }
    }
}
