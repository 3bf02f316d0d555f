/*
 * Shows the server groups fetched through the common actor in a grid and lets the user pick one or
 * fall back to automatic choice. Load fills grouplist and binds it to the grid, so a row index is
 * also an index into grouplist. It then starts a one-minute timer whose ticks ping every server
 * and write each group's fastest time into MS. CellFormatting turns those values into percent
 * text, a signal icon and the button caption. CellClick reads that caption back to decide between
 * selecting the group and showing the upgrade dialog. Every handler after Load relies on _index,
 * which Load takes from Owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Sunny.UI;
using GaldeRel;
using GaldeRel.Actor;
using GaldeRel.Actor.Internal;
using GaldeRel.Actor.Internal.Core;
using GaldeRelWin.Forms;
using GaldeRelWin.Pages;
using GaldeRelWin.Properties;

namespace GaldeRelWin.Selected
{
    public class AreaSelected : UIForm
    {
        IAccountActor _accountActor;
        ICommonActor _commonActor;
        INetworkActor _networkActor;
        /// <summary>
        /// Used only to ping servers from getipms.
        /// </summary>
        protected readonly IApiNodeActor api_node_actor;

        /// <summary>
        /// Bound as the grid's DataSource, so grid row e.RowIndex is grouplist[e.RowIndex].
        /// </summary>
        List<ServerGroupInternal> grouplist = new List<ServerGroupInternal>();
        Index _index;
        public AreaSelected(IAccountActor accountActor, ICommonActor commonActor, INetworkActor networkActor,
            IApiNodeActor api_node_actor)
        {
            this.InitializeComponent();
            this._accountActor = accountActor;
             this._commonActor = commonActor;
            this._networkActor = networkActor;
            this.api_node_actor = api_node_actor;
        }

        /// <summary>
        /// A null CurrentServerGroup means automatic choice; Load shows the highlighted symbol on
        /// this label when it finds null.
        /// </summary>
        private void lblautochoose_Click(object sender, EventArgs e)
        {
            if(Owner is Index)
            {
                Index idx = (Index)Owner;
                idx.CurrentServerGroup= null;
                idx.CurrentServerChanged();
            }
            this.Close();

        }

        private void uiTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private async void AreaSelected_Load(object sender, EventArgs e)
        {
            if(Owner is Index)
            {
                _index= (Index)Owner;
            }
            // If the call fails, the message is shown and the method returns before the grid is
            // bound or the timer starts, so the list stays empty.
            var list = await this._commonActor.GetServerGroupListAsync(true);
            if(!list.IsSucceeded)
            {
                this.ShowErrorTip(list.Message, 1000,true);
                return;
            }
            if(_index.CurrentServerGroup==null)
            {
                lblautochoose.Symbol = 61842;
                lblautochoose.SymbolColor =Color.FromArgb(0, 192, 192);
            }
            else
            {
                lblautochoose.Symbol = 61915;
                lblautochoose.SymbolColor=Color.Silver;
            }
            // Groups with no servers are dropped and the rest are sorted by tier ascending. They
            // are copied into ServerGroupInternal so each one can hold its computed MS text.
            this.grouplist =  list.Content.Server_groups.Where(a => a.Servers.Count > 0).OrderBy(a => a.Tier.Value).ThenByDescending(s => s.Tier.Value).Select(i => new ServerGroupInternal()
            {
                Id = i.Id,
                Name = i.Name,
                Country_code = i.Country_code,
                Country = i.Country,
                Region = i.Region,
                City = i.City,
                Tier = i.Tier,
                Load_percent = i.Load_percent,
                Servers = i.Servers
            }
            ).ToList();
            // With auto-generation off, only the designer's columns appear, filled by their
            // DataPropertyName.
            datagrid2.AutoGenerateColumns=false;
            datagrid2.ColumnHeadersVisible = false;
            datagrid2.DataSource = grouplist;
            // Runs one round at once so latency shows without waiting for the first 60000 ms tick.
            T_Tick(null, null);
            var t = new System.Windows.Forms.Timer();
            t.Interval = 60000;
            t.Tick += T_Tick;
            t.Start();
            // The pinging ends with the form.
            FormClosed += (s, args) => t.Dispose();
        }
        private void T_Tick(object sender,EventArgs e)
        {
            getipms();
        }
        /// <summary>
        /// Makes two passes over the groups. The first sets MS from PingTimeMs values already held,
        /// for example from the previous tick. The second pings each server and recomputes MS,
        /// refreshing the grid after each group.
        /// </summary>
        private async void getipms()
        {
            foreach (var server_group in grouplist.OrderByDescending(i => i.Tier).AsParallel())
            {
                setms(server_group);
                datagrid2.Refresh();
            }

            foreach (var server_group in grouplist.OrderByDescending(i => i.Tier).AsParallel())
            {
                if (server_group.Servers != null )
                {
                    foreach (var server in server_group.Servers.AsParallel())
                    {
                        if (server.Ip != null )
                        {
                            // When Api_port is null, port 30080 is used. Servers without an Ip
                            // keep their earlier PingTimeMs.
                            server.PingTimeMs = await api_node_actor.EchoPingAsync(server.Ip, server.Api_port ?? 30080);
                        }
                    }
                }
                setms(server_group);
                datagrid2.Refresh();
            }
        }
        /// <summary>
        /// Sets MS to the lowest ping among servers that have one. Example: pings of 120, null and
        /// 85 give "85 ms". If no server has a ping, MS is left unchanged.
        /// </summary>
        internal static  void setms(ServerGroupInternal server_group)
        {
            if (server_group==null) return;
            var list = server_group?.Servers?.Where(i => i.PingTimeMs != null);
            if (list != null && list.Any())
            {
                server_group.MS = $"{list.Min(i => i.PingTimeMs)} ms";
            }
        }

        /// <summary>
        /// Column indexes follow the designer order: 0 name, 1 MS, 2 Load_percent, 3 signal image,
        /// 4 select button.
        /// </summary>
        private void datagrid2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if(e.ColumnIndex==2)
            {
                if(e.Value!=null )
                {
                    // A load of 35 is shown as "35%".
                    e.Value = e.Value.ToString()+"%";
                }
                e.CellStyle.ForeColor = Color.Turquoise;
            }
            if(e.ColumnIndex == 1  && e.Value != null)
            {
                if (e.Value.ToString().Contains("ms"))
                {
                    // Reads the number before the space. "850 ms" gives 850 and SignalWell; 1500
                    // gives normarlsigal; 2000 or more gives SignalWeak.
                    var ms = int.Parse(e.Value.ToString().Split(' ')[0]);
                    var row= datagrid2.Rows[e.RowIndex];
                    if (ms < 1000)
                        row.Cells[3].Value = GaldeRelWin.Properties.Resources.SignalWell;
                    else if (ms < 2000)
                        row.Cells[3].Value =GaldeRelWin.Properties.Resources.normarlsigal;
                    else
                        row.Cells[3].Value = GaldeRelWin.Properties.Resources.SignalWeak;
                }
            }
            if (e.ColumnIndex == 4)
            {
                // Free-tier groups get "选择". Other tiers get "选择" only when the user is logged in
                // and the profile plan is Basic; otherwise they get "升级".
                var group = grouplist[e.RowIndex];
                string s = "";
                if (group.Tier.Value == VpnTier.Free)
                {
                    s = "选择";
                }
                else
                {
                    if (_accountActor.IsLoggedIn)
                    {
                        if (_accountActor.Profile !=null && _accountActor.Profile.Vpn.Plan.Value == VpnTier.Basic)
                        {
                            s = "选择";
                        }
                        else
                        {
                            s = "升级";
                        }
                    }
                    else
                    {
                        s = "升级";
                    }
                }

                e.Value = s;

                // Only the row whose Id matches the currently chosen group gets the highlighted
                // flat button style.
                if (_index.CurrentServerGroup != null)
                {
                    if (_index.CurrentServerGroup.Id == grouplist[e.RowIndex].Id)
                    {
                        DataGridViewButtonCell bc = (DataGridViewButtonCell)datagrid2.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        Sunny.UI.GDI.GraphicsPath(bc.ContentBounds);
                        bc.Style.BackColor = Color.Turquoise;
                        bc.Style.ForeColor = Color.FromArgb(65, 84, 129);
                        bc.FlatStyle= FlatStyle.Flat;
                        bc.Value = s;
                    }
                }
           
            }
        }

        /// <summary>
        /// The action comes from the formatted caption in column 4 of the clicked row, whichever
        /// column was clicked.
        /// </summary>
        private void datagrid2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var s= datagrid2.Rows[e.RowIndex].Cells[4].FormattedValue.ToString();
            if (s == "选择")
            {
                // Index is told about the change before this window closes.
                _index.CurrentServerGroup = grouplist[e.RowIndex];
                _index.CurrentServerChanged();
                this.Close();
            }
            else if (s == "升级")
            {
                ConfirmFrom cf = new ConfirmFrom();
                var result= cf.ShowDialog();
                if(result== DialogResult.OK)
                {
                    // MainForm is reached three Parent levels above Index. Closing happens only if
                    // the dialog returns OK.
                    var mf = (MainForm)_index.Parent.Parent.Parent;
                    mf.SetTabControIndex(1, null);
                    this.Close();
                }
               
            }
         
        }

        /// <summary>
        /// Clearing the selection on every change keeps rows from staying highlighted.
        /// </summary>
        private void datagrid2_SelectionChanged(object sender, EventArgs e)
        {
            datagrid2.ClearSelection();
        }

        private void datagrid2_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the container created with the designer components, then lets the base form
        /// clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The column order added here fixes the indexes used by CellFormatting and CellClick.
        /// gdsingal has no data binding and shows normarlsigal until formatting replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            this.uiSymbolLabel1 = new Sunny.UI.UISymbolLabel();
            this.uiGroupBox1 = new Sunny.UI.UIGroupBox();
            this.lblautochoose = new Sunny.UI.UISymbolLabel();
            this.datagrid2 = new Sunny.UI.UIDataGridView();
            this.gdName = new DataGridViewTextBoxColumn();
            this.gdMS = new DataGridViewTextBoxColumn();
            this.gdpercent = new DataGridViewTextBoxColumn();
            this.gdsingal = new DataGridViewImageColumn();
            this.gdselect = new DataGridViewButtonColumn();
            this.uiGroupBox1.SuspendLayout();
            ((ISupportInitialize)(this.datagrid2)).BeginInit();
            this.SuspendLayout();
            // 
            // uiSymbolLabel1
            // 
            this.uiSymbolLabel1.BackColor = Color.FromArgb(32, 43, 78);
            this.uiSymbolLabel1.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiSymbolLabel1.ForeColor = Color.White;
            this.uiSymbolLabel1.Location = new Point(22, 18);
            this.uiSymbolLabel1.MinimumSize = new Size(1, 1);
            this.uiSymbolLabel1.Name = "uiSymbolLabel1";
            this.uiSymbolLabel1.Padding = new Padding(9, 0, 0, 0);
            this.uiSymbolLabel1.Size = new Size(137, 35);
            this.uiSymbolLabel1.Style = Sunny.UI.UIStyle.Custom;
            this.uiSymbolLabel1.StyleCustomMode = true;
            this.uiSymbolLabel1.Symbol = 61713;
            this.uiSymbolLabel1.SymbolColor = Color.Turquoise;
            this.uiSymbolLabel1.SymbolSize = 5;
            this.uiSymbolLabel1.TabIndex = 2;
            this.uiSymbolLabel1.Text = "智能选择路线";
            this.uiSymbolLabel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.lblautochoose);
            this.uiGroupBox1.Controls.Add(this.uiSymbolLabel1);
            this.uiGroupBox1.Dock = DockStyle.Top;
            this.uiGroupBox1.FillColor = Color.FromArgb(32, 43, 78);
            this.uiGroupBox1.FillColor2 = Color.FromArgb(32, 43, 78);
            this.uiGroupBox1.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.uiGroupBox1.Location = new Point(0, 35);
            this.uiGroupBox1.Margin = new Padding(4, 5, 4, 5);
            this.uiGroupBox1.MinimumSize = new Size(1, 1);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Padding = new Padding(0, 32, 0, 0);
            this.uiGroupBox1.RectColor = Color.FromArgb(173, 178, 181);
            this.uiGroupBox1.RectSides = ToolStripStatusLabelBorderSides.None;
            this.uiGroupBox1.Size = new Size(488, 71);
            this.uiGroupBox1.Style = Sunny.UI.UIStyle.Custom;
            this.uiGroupBox1.StyleCustomMode = true;
            this.uiGroupBox1.TabIndex = 3;
            this.uiGroupBox1.Text = null;
            this.uiGroupBox1.TextAlignment = ContentAlignment.MiddleCenter;
            this.uiGroupBox1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblautochoose
            // 
            this.lblautochoose.BackColor = Color.FromArgb(32, 43, 78);
            this.lblautochoose.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblautochoose.ForeColor = Color.White;
            this.lblautochoose.Location = new Point(380, 18);
            this.lblautochoose.MinimumSize = new Size(1, 1);
            this.lblautochoose.Name = "lblautochoose";
            this.lblautochoose.Padding = new Padding(28, 0, 0, 0);
            this.lblautochoose.Size = new Size(60, 35);
            this.lblautochoose.Style = Sunny.UI.UIStyle.Custom;
            this.lblautochoose.StyleCustomMode = true;
            this.lblautochoose.Symbol = 61915;
            this.lblautochoose.SymbolColor = Color.Silver;
            this.lblautochoose.TabIndex = 3;
            this.lblautochoose.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            this.lblautochoose.Click += new EventHandler(this.lblautochoose_Click);
            // 
            // datagrid2
            // 
            this.datagrid2.AllowUserToAddRows = false;
            this.datagrid2.AllowUserToDeleteRows = false;
            this.datagrid2.AllowUserToOrderColumns = true;
            this.datagrid2.AllowUserToResizeColumns = false;
            this.datagrid2.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(206, 211, 227);
            this.datagrid2.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.datagrid2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.datagrid2.BackgroundColor = Color.FromArgb(32, 43, 78);
            this.datagrid2.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.datagrid2.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(32, 43, 78);
            dataGridViewCellStyle2.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.White;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.datagrid2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.datagrid2.ColumnHeadersHeight = 32;
            this.datagrid2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.datagrid2.Columns.AddRange(new DataGridViewColumn[] {
            this.gdName,
            this.gdMS,
            this.gdpercent,
            this.gdsingal,
            this.gdselect});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(107, 134, 194);
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.datagrid2.DefaultCellStyle = dataGridViewCellStyle3;
            this.datagrid2.Dock = DockStyle.Fill;
            this.datagrid2.EnableHeadersVisualStyles = false;
            this.datagrid2.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.datagrid2.GridColor = Color.FromArgb(107, 134, 194);
            this.datagrid2.Location = new Point(0, 106);
            this.datagrid2.Name = "datagrid2";
            this.datagrid2.RectColor = Color.FromArgb(107, 134, 194);
            this.datagrid2.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(235, 243, 255);
            dataGridViewCellStyle4.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle4.SelectionForeColor = Color.White;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.datagrid2.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.datagrid2.RowHeadersVisible = false;
            dataGridViewCellStyle5.BackColor = Color.GhostWhite;
            dataGridViewCellStyle5.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.datagrid2.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.datagrid2.RowTemplate.Height = 30;
            this.datagrid2.ScrollBarBackColor = Color.FromArgb(32, 43, 78);
            this.datagrid2.ScrollBarColor = Color.FromArgb(32, 43, 78);
            this.datagrid2.ScrollBarRectColor = Color.FromArgb(32, 43, 78);
            this.datagrid2.ScrollBars = ScrollBars.Vertical;
            this.datagrid2.SelectedIndex = -1;
            this.datagrid2.Size = new Size(488, 483);
            this.datagrid2.StripeEvenColor = Color.GhostWhite;
            this.datagrid2.StripeOddColor = Color.FromArgb(206, 211, 227);
            this.datagrid2.Style = Sunny.UI.UIStyle.Custom;
            this.datagrid2.StyleCustomMode = true;
            this.datagrid2.TabIndex = 4;
            this.datagrid2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            this.datagrid2.CellClick += new DataGridViewCellEventHandler(this.datagrid2_CellClick);
            this.datagrid2.CellFormatting += new DataGridViewCellFormattingEventHandler(this.datagrid2_CellFormatting);
            this.datagrid2.CellPainting += new DataGridViewCellPaintingEventHandler(this.datagrid2_CellPainting);
            this.datagrid2.SelectionChanged += new EventHandler(this.datagrid2_SelectionChanged);
            // 
            // gdName
            // 
            this.gdName.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.gdName.DataPropertyName = "Name";
            dataGridViewCellStyle6.ForeColor = Color.FromArgb(65, 84, 129);
            dataGridViewCellStyle6.Padding = new Padding(20, 0, 0, 0);
            this.gdName.DefaultCellStyle = dataGridViewCellStyle6;
            this.gdName.Frozen = true;
            this.gdName.HeaderText = "名称";
            this.gdName.Name = "gdName";
            this.gdName.ReadOnly = true;
            this.gdName.Width = 150;
            // 
            // gdMS
            // 
            this.gdMS.DataPropertyName = "MS";
            dataGridViewCellStyle7.ForeColor = Color.FromArgb(65, 84, 129);
            this.gdMS.DefaultCellStyle = dataGridViewCellStyle7;
            this.gdMS.HeaderText = "延迟";
            this.gdMS.Name = "gdMS";
            this.gdMS.ReadOnly = true;
            // 
            // gdpercent
            // 
            this.gdpercent.DataPropertyName = "Load_percent";
            dataGridViewCellStyle8.ForeColor = Color.FromArgb(65, 84, 129);
            this.gdpercent.DefaultCellStyle = dataGridViewCellStyle8;
            this.gdpercent.HeaderText = "VIP提速";
            this.gdpercent.Name = "gdpercent";
            this.gdpercent.ReadOnly = true;
            // 
            // gdsingal
            // 
            this.gdsingal.HeaderText = "";
            this.gdsingal.Image = GaldeRelWin.Properties.Resources.normarlsigal;
            this.gdsingal.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.gdsingal.Name = "gdsingal";
            this.gdsingal.ReadOnly = true;
            // 
            // gdselect
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.ForeColor = Color.FromArgb(65, 84, 129);
            dataGridViewCellStyle9.Padding = new Padding(0, 0, 20, 0);
            this.gdselect.DefaultCellStyle = dataGridViewCellStyle9;
            this.gdselect.FlatStyle = FlatStyle.Flat;
            this.gdselect.HeaderText = "选择";
            this.gdselect.Name = "gdselect";
            this.gdselect.Text = "选择";
            this.gdselect.UseColumnTextForButtonValue = true;
            // 
            // AreaSelected
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(488, 589);
            this.Controls.Add(this.datagrid2);
            this.Controls.Add(this.uiGroupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AreaSelected";
            this.RectColor = Color.FromArgb(173, 178, 181);
            this.Style = Sunny.UI.UIStyle.Custom;
            this.StyleCustomMode = true;
            this.Text = "地区选择";
            this.TitleColor = Color.FromArgb(24, 34, 65);
            this.ZoomScaleRect = new Rectangle(15, 15, 800, 450);
            this.Load += new EventHandler(this.AreaSelected_Load);
            this.uiGroupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.datagrid2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Sunny.UI.UISymbolLabel uiSymbolLabel1;
        private Sunny.UI.UIGroupBox uiGroupBox1;
        private Sunny.UI.UISymbolLabel lblautochoose;
        private Sunny.UI.UIDataGridView datagrid2;
        private DataGridViewTextBoxColumn gdName;
        private DataGridViewTextBoxColumn gdMS;
        private DataGridViewTextBoxColumn gdpercent;
        private DataGridViewImageColumn gdsingal;
        private DataGridViewButtonColumn gdselect;
    }
}
