/*
 * Shows one announcement: the constructor keeps the model, and the Load handler copies its title,
 * formatted publish time and content into the controls; OK closes the dialog.
 */
using System;
using GaldeRel.Actor.Internal.Core;

namespace GaldeRelWin.Pages.User
{
    public class NoticeDetail : Sunny.UI.UIEditForm
    {
        /// <summary>
        /// Set once by the constructor and read only by the Load handler to fill the three display
        /// controls.
        /// </summary>
        private AnnouncementModel _detail;
        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UILabel lbltitle;
        private Sunny.UI.UILabel lbltime;
        private Sunny.UI.UIRichTextBox lblcontent;
        /// <summary>
        /// InitializeComponent runs first so the labels exist, but they are filled later in the
        /// Load handler. The model is stored without a null check, so a null argument only fails
        /// once the form loads.
        /// </summary>
        public NoticeDetail(AnnouncementModel detial)
        {
            InitializeComponent();
            _detail = detial;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs after the constructor has stored _detail, so the model is already set; Publish_time
        /// must hold a value here.
        /// </summary>
        private void NoticeDetail_Load(object sender, EventArgs e)
        {
            lbltitle.Text = _detail.Title;
            lbltime.Text = CommonHelpere.formatedate(_detail.Publish_time.Value);
            lblcontent.Text = _detail.Content;
        }
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, while the base form's cleanup
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Hides the cancel button and wires the OK click and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            lbltitle = new Sunny.UI.UILabel();
            lbltime = new Sunny.UI.UILabel();
            lblcontent = new Sunny.UI.UIRichTextBox();
            pnlBtm.SuspendLayout();

            SuspendLayout();
            // 
            // pnlBtm
            // 
            pnlBtm.FillColor = System.Drawing.Color.FromArgb(24, 34, 65);
            pnlBtm.FillColor2 = System.Drawing.Color.FromArgb(24, 34, 65);
            pnlBtm.Location = new System.Drawing.Point(1, 447);
            pnlBtm.RectColor = System.Drawing.Color.FromArgb(107, 134, 194);
            pnlBtm.Size = new System.Drawing.Size(437, 55);
            pnlBtm.Style = Sunny.UI.UIStyle.Custom;
            // 
            // btnCancel
            // 
            btnCancel.FillColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnCancel.FillColor2 = System.Drawing.Color.FromArgb(41, 51, 86);
            btnCancel.FillHoverColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnCancel.FillPressColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnCancel.FillSelectedColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnCancel.Location = new System.Drawing.Point(309, 12);
            btnCancel.RectColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnCancel.RectHoverColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnCancel.RectPressColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnCancel.RectSelectedColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnCancel.Style = Sunny.UI.UIStyle.Custom;
            btnCancel.StyleCustomMode = true;
            btnCancel.Visible = false;
            // 
            // btnOK
            // 
            btnOK.FillColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnOK.FillColor2 = System.Drawing.Color.FromArgb(41, 51, 86);
            btnOK.FillHoverColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnOK.FillPressColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnOK.FillSelectedColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnOK.Location = new System.Drawing.Point(194, 12);
            btnOK.RectColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnOK.RectHoverColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnOK.RectPressColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnOK.RectSelectedColor = System.Drawing.Color.FromArgb(41, 51, 86);
            btnOK.Style = Sunny.UI.UIStyle.Custom;
            btnOK.StyleCustomMode = true;
            btnOK.Click += btnOK_Click;
            // 
            // lbltitle
            // 
            lbltitle.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            lbltitle.ForeColor = System.Drawing.Color.White;
            lbltitle.Location = new System.Drawing.Point(20, 47);
            lbltitle.Name = "lbltitle";
            lbltitle.Size = new System.Drawing.Size(400, 66);
            lbltitle.Style = Sunny.UI.UIStyle.Custom;
            lbltitle.TabIndex = 2;
            lbltitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbltitle.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lbltime
            // 
            lbltime.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            lbltime.ForeColor = System.Drawing.Color.White;
            lbltime.Location = new System.Drawing.Point(20, 113);
            lbltime.Name = "lbltime";
            lbltime.Size = new System.Drawing.Size(228, 23);
            lbltime.Style = Sunny.UI.UIStyle.Custom;
            lbltime.TabIndex = 3;
            lbltime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbltime.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblcontent
            // 
            lblcontent.FillColor = System.Drawing.Color.White;
            lblcontent.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            lblcontent.Location = new System.Drawing.Point(24, 140);
            lblcontent.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            lblcontent.MinimumSize = new System.Drawing.Size(1, 1);
            lblcontent.Name = "lblcontent";
            lblcontent.Padding = new System.Windows.Forms.Padding(2);
            lblcontent.RectColor = System.Drawing.Color.FromArgb(107, 134, 194);
            lblcontent.ScrollBarColor = System.Drawing.Color.FromArgb(107, 134, 194);
            lblcontent.ShowText = false;
            lblcontent.Size = new System.Drawing.Size(396, 297);
            lblcontent.Style = Sunny.UI.UIStyle.Custom;
            lblcontent.TabIndex = 4;
            lblcontent.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            lblcontent.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // NoticeDetail
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(24, 34, 65);
            ClientSize = new System.Drawing.Size(439, 505);
            Controls.Add(lblcontent);
            Controls.Add(lbltime);
            Controls.Add(lbltitle);
            Name = "NoticeDetail";
            RectColor = System.Drawing.Color.FromArgb(107, 134, 194);
            Style = Sunny.UI.UIStyle.Custom;
            Text = "通知详情";
            TitleColor = System.Drawing.Color.FromArgb(24, 34, 65);
            ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            Load += NoticeDetail_Load;
            Controls.SetChildIndex(pnlBtm, 0);
            Controls.SetChildIndex(lbltitle, 0);
            Controls.SetChildIndex(lbltime, 0);
            Controls.SetChildIndex(lblcontent, 0);
            pnlBtm.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
