/*
 * The 公告 page: the recent announcements with their publish time, reloaded each time the page is
 * shown. Clicking one opens NoticeDetail.
 */
using Sunny.UI;
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;

namespace GaldeRelWin.Pages.User
{
    /// <summary>
    /// Keeps the loaded announcements in a list, so the index of a clicked row maps straight back
    /// to its announcement.
    /// </summary>
    public class Notice : UIPage
    {
        protected readonly ICommonActor _commonActor;
        private readonly UIDataGridView gridnotice = new UIDataGridView();
        /// <summary>
        /// Starts empty, so a click before the first load fails the bounds check. Rows are added in
        /// list order, so row i shows notices[i].
        /// </summary>
        private List<AnnouncementModel> notices = new List<AnnouncementModel>();

        public Notice(ICommonActor commonActor)
        {
            _commonActor = commonActor;
            Text = "公告";
            BackColor = Color.FromArgb(24, 34, 65);

            gridnotice.Dock = DockStyle.Fill;
            gridnotice.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridnotice.AllowUserToAddRows = false;
            gridnotice.ReadOnly = true;
            gridnotice.RowHeadersVisible = false;
            gridnotice.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridnotice.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridnotice.AddColumn("标题", "标题", 70);
            gridnotice.AddColumn("发布时间", "发布时间", 30);
            gridnotice.CellClick += gridnotice_CellClick;
            Controls.Add(gridnotice);
            Load += Notice_Load;
        }

        private async void Notice_Load(object sender, EventArgs e)
        {
            var result = await _commonActor.GetAnnouncementRecentListAsync();
            // On failure the previous list and rows stay as they were, and only the error tip is
            // shown.
            if (!result.IsSucceeded || result.Content?.Announcements == null)
            {
                ShowErrorTip(result.Message);
                return;
            }
            notices = result.Content.Announcements.ToList();
            // The grid is cleared before it is refilled, so reloading the page does not add the
            // rows a second time.
            gridnotice.Rows.Clear();
            foreach (var notice in notices)
            {
                // An announcement without a publish time gets an empty cell in that column.
                gridnotice.Rows.Add(notice.Title, notice.Publish_time == null ? "" : CommonHelpere.formatedate(notice.Publish_time.Value));
            }
        }

        private void gridnotice_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a click on the header. The upper bound keeps a click from reading
            // past the list.
            if (e.RowIndex < 0 || e.RowIndex >= notices.Count) return;
            // The using declaration disposes the detail dialog once ShowDialog returns.
            using var detail = new NoticeDetail(notices[e.RowIndex]);
            detail.ShowDialog();
        }
    }
}
