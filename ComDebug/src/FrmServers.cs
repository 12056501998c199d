/*
 * A dialog that loads a list of servers (name, APN, IP and port) from a tab-separated text file
 * into a ListView. The user can add, modify and delete rows there. Each row's Tag holds its Server
 * object, and saving and selection both read from that Tag. Edits change only the list. The file
 * is rewritten, and the chosen Server exposed, only when the OK picture is clicked with a row
 * selected. Exit closes with Cancel and leaves the file as it was.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using HCollector.Controls;
using HCollector.FunctionClass.DataStruct;
using System.ComponentModel;

namespace ComDebug
{
    public class FrmServers : SkinForm
    {
        /// <summary>
        /// Set by ReadServers from the UI culture before the read is attempted, and reused as the
        /// target path by WriteServers.
        /// </summary>
        string DataFile = string.Empty;
        /// <summary>
        /// Stays null unless OkClick accepted a selection, so callers should check DialogResult.OK
        /// before reading Server.
        /// </summary>
        Server server;
        public Server Server { get { return server; } }
        IContainer components;
        Label label1;
        PictureBox ReturnBtn;
        PictureBox ExitBtn;
        ListView ServersList;
        ColumnHeader ColumnHead_name;
        ColumnHeader ColumnHead_apn;
        ColumnHeader ColumnHead_ip;
        ColumnHeader ColumnHead_port;
        Button ButtonAdd;
        Button ButtonModify;
        Button ButtonDelete;
        PictureBox sbtn;
        public FrmServers()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The list is filled before the first row is selected and focused, so the initial
            // highlight is always the file's first data row.
            ReadServers();
            if (ServersList.Items.Count > 0)
            {
                (ServersList.Items)[(int)(0)].Selected = (bool)(true);
            }
            (ServersList).Focus();
            base.OnLoad(e);
        }

        void ReadServers()
        {
            int i;
            Server sp;
            string[] dr;
            // Cultures whose name starts with "zh" use one resource file name and all others use
            // another. Both are appended directly to the startup folder path.
            if (Thread.CurrentThread.CurrentUICulture.Name.StartsWith(@"zh"))
            {
                DataFile = Application.StartupPath + Properties.Resources.WahIj6xX3;
            }
            else
            {
                DataFile = Application.StartupPath + Properties.Resources.FuHwkGMg3l;
            }

            try
            {
                // Any read failure shows a message and returns, leaving the list empty. DataFile
                // stays set, so a later save still targets that path.
                dr = System.IO.File.ReadAllLines(DataFile, Encoding.Default);
            }
            catch
            {
                MessageBox.Show(Properties.Resources.Comuqy9y25);
                return;
            }

            (ServersList.Items).Clear();
            (ServersList).BeginUpdate();
            // Starts at 1 because row 0 is a header. WriteServers likewise writes a header before
            // the data rows.
            for (i = (int)(1); i < dr.Length; i++)
            {
                sp = new Server();
                sp.Name = dr[i].Split(new char[] { '\t' })[0];
                sp.Apn = dr[i].Split(new char[] { '\t' })[1];
                sp.IP = dr[i].Split(new char[] { '\t' })[2];
                sp.Port = Convert.ToInt32(dr[i].Split(new char[] { '\t' })[3]);
                ListViewItem li = new ListViewItem();
                li.SubItems.AddRange(new string[] { "", "", "", "" });
                (li.SubItems)[(int)(0)].Text = (string)(sp.Name);
                (li.SubItems)[(int)(1)].Text = (string)(sp.Apn);
                (li.SubItems)[(int)(2)].Text = (string)(sp.IP);
                (li.SubItems)[(int)(3)].Text = sp.Port.ToString();
                // Every item must carry its Server in Tag, because WriteServers, ModifyServerClick
                // and OkClick cast Tag back to Server.
                li.Tag = sp;
                (ServersList.Items).Add(li);
            }
            (ServersList).EndUpdate();
        }

        void WriteServers()
        {
            int i;
            Server sp;
            // Opened with append set to false, so the whole file is replaced by the current list
            // contents.
            StreamWriter sw = new StreamWriter(DataFile, false, Encoding.Default);
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                (sb).Append(Properties.Resources.g0xu8jM60f);
                (sb).Append(Properties.Resources.CTwIZ7jgGi);
                (sb).Append(Properties.Resources.jgR68Pp93V);
                (sb).Append(Properties.Resources.CTwIZ7jgGi);
                (sb).Append(Properties.Resources.T7auAjdqdb);
                (sb).Append(Properties.Resources.CTwIZ7jgGi);
                (sb).Append(Properties.Resources.gTcuwjZ8no);
                (sw).WriteLine((string)(sb.ToString()));
                // Rows are written in current list order, so additions inserted at index 0 come
                // first in the saved file.
                for (i = (int)(0); i < (int)((ServersList.Items).Count); i++)
                {
                    (sb).Remove((int)(0), (int)((sb).Length));
                    // The builder is emptied first, so it holds one row at a time, with the same
                    // resource string written between fields.
                    sp = (Server)(((ServersList.Items)[(int)(i)]).Tag);
                    (sb).Append(sp.Name);
                    (sb).Append(Properties.Resources.CTwIZ7jgGi);
                    (sb).Append(sp.Apn);
                    (sb).Append(Properties.Resources.CTwIZ7jgGi);
                    (sb).Append(sp.IP);
                    (sb).Append(Properties.Resources.CTwIZ7jgGi);
                    (sb).Append(sp.Port);
                    (sw).WriteLine((string)(sb.ToString()));
                }
            }
            finally
            {
                if (sw != null)
                {
                    (sw).Dispose();
                }
            }
        }

        void AddServerClick(object sender, EventArgs e)
        {
            FrmCreateServer fcs = new FrmCreateServer();
            // Places the dialog's bottom edge on the list's bottom edge, in screen coordinates.
            fcs.Location = this.PointToScreen(new Point(ServersList.Left, ServersList.Bottom - fcs.Height));
            ListViewItem lw;
            if ((fcs.ShowDialog() == DialogResult.OK))
            {
                lw = new ListViewItem();
                lw.SubItems.AddRange(new string[] { "", "", "", "" });
                (lw.SubItems)[(int)(0)].Text = (string)(fcs.Server.Name);
                (lw.SubItems)[(int)(1)].Text = (string)(fcs.Server.Apn);
                (lw.SubItems)[(int)(2)].Text = (string)(fcs.Server.IP);
                (lw.SubItems)[(int)(3)].Text = fcs.Server.Port.ToString();
                lw.Tag = fcs.Server;
                (lw).Selected = (bool)(true);
                (ServersList.Items).Insert((int)(0), lw);
                ServersList.Focus();
            }
            else
            {
                ServersList.Focus();
            }

        }

        void ModifyServerClick(object sender, EventArgs e)
        {
            int i;
            FrmCreateServer fcs;
            ListViewItem lw;
            if ((ServersList.SelectedItems).Count != (int)(0))
            {
                // MultiSelect is off, so index 0 is the only selected row.
                i = ((ServersList.SelectedIndices)[(int)(0)]);
                fcs = new FrmCreateServer((Server)(((ServersList.Items)[(int)(i)]).Tag));
                fcs.Location = this.PointToScreen(new Point(ServersList.Left, ServersList.Bottom - fcs.Height));
                if (fcs.ShowDialog() == DialogResult.OK)
                {
                    (ServersList.Items).RemoveAt((int)(i));
                    lw = new ListViewItem();
                    lw.SubItems.AddRange(new string[] { "", "", "", "" });
                    (lw.SubItems)[(int)(0)].Text = (string)(fcs.Server.Name);
                    (lw.SubItems)[(int)(1)].Text = (string)(fcs.Server.Apn);
                    (lw.SubItems)[(int)(2)].Text = (string)(fcs.Server.IP);
                    (lw.SubItems)[(int)(3)].Text = fcs.Server.Port.ToString();
                    lw.Tag = fcs.Server;
                    (lw).Selected = (bool)(true);
                    (ServersList.Items).Insert((int)(i), lw);
                }
                ServersList.Focus();
            }
            else
            {
                MessageBox.Show(Properties.Resources.zXeuWeJm4J);
            }

        }

        void DeleteServerClick(object sender, EventArgs e)
        {
            int i;
            if ((ServersList.SelectedItems).Count != (int)(0))
            {
                // Removes the row from the list only. The file changes on a later OK, and Exit
                // discards the deletion.
                i = ((ServersList.SelectedIndices)[(int)(0)]);
                (ServersList.Items).RemoveAt((int)(i));
            }
            else
            {
                MessageBox.Show(Properties.Resources.zXeuWeJm4J);
            }

        }

        void OkClick(object sender, EventArgs e)
        {
            if ((ServersList.SelectedItems).Count == (int)(0))
            {
                MessageBox.Show(Properties.Resources.zXeuWeJm4J);
            }
            else
            {
                // The Server is taken before the file is written, so it is set even if
                // WriteServers then throws.
                server = (Server)(((ServersList.SelectedItems)[(int)(0)]).Tag);
                WriteServers();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

        }

        void ExitClick(object sender, EventArgs e)
        {
            // No write happens here, so every add, modify or delete made in this session is
            // dropped.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmServers));
            this.label1 = new System.Windows.Forms.Label();
            this.ReturnBtn = new System.Windows.Forms.PictureBox();
            this.ExitBtn = new System.Windows.Forms.PictureBox();
            this.ServersList = new System.Windows.Forms.ListView();
            this.ColumnHead_name = new System.Windows.Forms.ColumnHeader();
            this.ColumnHead_apn = new System.Windows.Forms.ColumnHeader();
            this.ColumnHead_ip = new System.Windows.Forms.ColumnHeader();
            this.ColumnHead_port = new System.Windows.Forms.ColumnHeader();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.ButtonModify = new System.Windows.Forms.Button();
            this.ButtonDelete = new System.Windows.Forms.Button();
            this.sbtn = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ReturnBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExitBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbtn)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ReturnBtn
            // 
            resources.ApplyResources(this.ReturnBtn, "ReturnBtn");
            this.ReturnBtn.Image = global::ComDebug.Properties.Resources.bUDjlQdCTx;
            this.ReturnBtn.Name = "ReturnBtn";
            this.ReturnBtn.TabStop = false;
            // 
            // ExitBtn
            // 
            resources.ApplyResources(this.ExitBtn, "ExitBtn");
            this.ExitBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ExitBtn.Image = global::ComDebug.Properties.Resources.Gxcj5vqY1V;
            this.ExitBtn.Name = "ExitBtn";
            this.ExitBtn.TabStop = false;
            this.ExitBtn.Click += new System.EventHandler(this.ExitClick);
            // 
            // ServersList
            // 
            resources.ApplyResources(this.ServersList, "ServersList");
            this.ServersList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHead_name,
            this.ColumnHead_apn,
            this.ColumnHead_ip,
            this.ColumnHead_port});
            this.ServersList.FullRowSelect = true;
            this.ServersList.GridLines = true;
            this.ServersList.HideSelection = false;
            this.ServersList.MultiSelect = false;
            this.ServersList.Name = "ServersList";
            this.ServersList.UseCompatibleStateImageBehavior = false;
            this.ServersList.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHead_name
            // 
            resources.ApplyResources(this.ColumnHead_name, "ColumnHead_name");
            // 
            // ColumnHead_apn
            // 
            resources.ApplyResources(this.ColumnHead_apn, "ColumnHead_apn");
            // 
            // ColumnHead_ip
            // 
            resources.ApplyResources(this.ColumnHead_ip, "ColumnHead_ip");
            // 
            // ColumnHead_port
            // 
            resources.ApplyResources(this.ColumnHead_port, "ColumnHead_port");
            // 
            // ButtonAdd
            // 
            resources.ApplyResources(this.ButtonAdd, "ButtonAdd");
            this.ButtonAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new System.EventHandler(this.AddServerClick);
            // 
            // ButtonModify
            // 
            resources.ApplyResources(this.ButtonModify, "ButtonModify");
            this.ButtonModify.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ButtonModify.Name = "ButtonModify";
            this.ButtonModify.UseVisualStyleBackColor = true;
            this.ButtonModify.Click += new System.EventHandler(this.ModifyServerClick);
            // 
            // ButtonDelete
            // 
            resources.ApplyResources(this.ButtonDelete, "ButtonDelete");
            this.ButtonDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.UseVisualStyleBackColor = true;
            this.ButtonDelete.Click += new System.EventHandler(this.DeleteServerClick);
            // 
            // sbtn
            // 
            resources.ApplyResources(this.sbtn, "sbtn");
            this.sbtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sbtn.Image = global::ComDebug.Properties.Resources.y8E6D8WG0H;
            this.sbtn.Name = "sbtn";
            this.sbtn.TabStop = false;
            this.sbtn.Click += new System.EventHandler(this.OkClick);
            // 
            // FrmServers
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.sbtn);
            this.Controls.Add(this.ButtonDelete);
            this.Controls.Add(this.ButtonModify);
            this.Controls.Add(this.ButtonAdd);
            this.Controls.Add(this.ServersList);
            this.Controls.Add(this.ExitBtn);
            this.Controls.Add(this.ReturnBtn);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmServers";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.ReturnBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExitBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbtn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
