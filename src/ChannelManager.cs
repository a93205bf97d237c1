/*
 * Shows a fixed-size dialog with the channel list on the left and the feeds of the selected
 * channel on the right, and lets the user delete or edit either. GetList rebuilds both lists from
 * RssSource's shared static store. ChannelIdList and RssIdList are filled in step with the two
 * list boxes, so a row index can be turned into an id. Picking a channel refills the feed list
 * through the SelectedIndexChanged handler. Every delete or edit ends with GetList, so the dialog
 * always shows the store's current contents.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace RSSReader
{
    /// <summary>
    /// ChannelManager 的摘要说明。
    /// </summary>
    public class ChannelManager : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListBox listBox_ChannelList;
        private System.Windows.Forms.ListBox listBox_RssList;
        private System.Windows.Forms.Button button_ChannelDel;
        private System.Windows.Forms.Button button_ChannelEdit;
        private System.Windows.Forms.Button button_Edit;
        private System.Windows.Forms.Button button_RssDel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds each channel's ChannelId at the same index as its name in listBox_ChannelList.
        /// </summary>
        private ArrayList ChannelIdList=new ArrayList();
        /// <summary>
        /// Holds each feed's RssId at the same index as its title in listBox_RssList, for the
        /// channel currently selected.
        /// </summary>
        private ArrayList RssIdList=new ArrayList();
        public ChannelManager()
        {

            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Must follow InitializeComponent, because GetList fills list boxes that
            // InitializeComponent creates.
            GetList();
        }
        private void GetList()
        {
            listBox_ChannelList.Items.Clear();
            listBox_RssList.Items.Clear();
            RssIdList.Clear();
            ChannelIdList.Clear();
            // GetAllChannelList hands back the store's own list, so this loop reads the live
            // channel data in store order.
            ArrayList channelList=RssSource.GetAllChannelList();
            for(int i=0;i<channelList.Count;i++)
            {
                listBox_ChannelList.Items.Add(((RssChannel)channelList[i]).ChannelName);
                ChannelIdList.Add(((RssChannel)channelList[i]).ChannelId);
            }
            // Items.Clear reset the selection to -1, so setting index 0 is a change and raises
            // SelectedIndexChanged, which fills the feed list for the first channel. With no
            // channels, the feed list stays empty.
            if(listBox_ChannelList.Items.Count>=1)//set default selected item
            {
                listBox_RssList.Items.Clear();
                RssIdList.Clear();
                listBox_ChannelList.SelectedIndex=0;
            }
        }
        private void listBox_ChannelList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            listBox_RssList.Items.Clear();
            RssIdList.Clear();
            // The selected row picks the id from ChannelIdList. This only works while that list
            // matches the list box order.
            ArrayList rssList=RssSource.GetRssListByChannelId((int)ChannelIdList[listBox_ChannelList.SelectedIndex]);
            for(int i=0;i<rssList.Count;i++)
            {
                 listBox_RssList.Items.Add(((Rss)rssList[i]).RssTitle);
                 RssIdList.Add(((Rss)rssList[i]).RssId);
            }
            // Preselecting the first feed gives the delete and edit buttons a target without an
            // extra click.
            if(listBox_RssList.Items.Count>=1)
                listBox_RssList.SelectedIndex=0;
        }

        private void button_ChannelDel_Click(object sender, System.EventArgs e)
        {
            //delete channel
            if(MessageBox.Show("您确定删除栏目'"+listBox_ChannelList.Text+"'?","提示",MessageBoxButtons.YesNo)==DialogResult.Yes)
            {
                // The id comes from the displayed name, not ChannelIdList. GetChannelIdByName
                // returns the first channel whose name matches exactly, or -1 when none does.
                // DeleteChannel also removes every feed filed under that id.
                RssSource.DeleteChannel(RssSource.GetChannelIdByName(listBox_ChannelList.Text));
                // GetList reselects the first channel, so the feed list afterwards shows that
                // channel's feeds.
                GetList();
                NavigateBarEvent.NavigateUpdate(0);
            }
        }

        private void button_RssDel_Click(object sender, System.EventArgs e)
        {
            //delete rss channel
            if(MessageBox.Show("您确定删除频道'"+listBox_RssList.Text+"'?","提示",MessageBoxButtons.YesNo)==DialogResult.Yes&&listBox_RssList.SelectedIndex>=0)
            {
                // The SelectedIndex test runs only after the prompt, so with no feed selected the
                // question is still asked but nothing is deleted.
                RssSource.DeleteRss((int)RssIdList[listBox_RssList.SelectedIndex]);
                GetList();
                NavigateBarEvent.NavigateUpdate(0);
            }
        }

        private void button_ChannelEdit_Click(object sender, System.EventArgs e)
        {
            //edit chanenl
            if(listBox_ChannelList.SelectedIndex<0)
                return;
            // ShowDialog blocks until the AddClass dialog closes. GetList then reloads the lists,
            // so any change the dialog made to the store appears.
            Form editChannel=new AddClass(1,(int)ChannelIdList[listBox_ChannelList.SelectedIndex],listBox_ChannelList.Text);
            editChannel.ShowDialog();
            GetList();
        }

        private void button_Edit_Click(object sender, System.EventArgs e)
        {
            //Edit rss
            if(listBox_RssList.SelectedIndex<0)
                return;
            // Passes the selected feed's id, taken from the parallel RssIdList. After the modal
            // dialog closes, GetList reloads both lists.
            Form editRss=new AddChannel(1,(int)RssIdList[listBox_RssList.SelectedIndex]);
            editRss.ShowDialog();
            GetList();
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox_ChannelList = new System.Windows.Forms.ListBox();
            this.listBox_RssList = new System.Windows.Forms.ListBox();
            this.button_ChannelDel = new System.Windows.Forms.Button();
            this.button_ChannelEdit = new System.Windows.Forms.Button();
            this.button_Edit = new System.Windows.Forms.Button();
            this.button_RssDel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listBox_ChannelList
            // 
            this.listBox_ChannelList.FormattingEnabled = true;
            this.listBox_ChannelList.ItemHeight = 12;
            this.listBox_ChannelList.Location = new System.Drawing.Point(0, 24);
            this.listBox_ChannelList.Name = "listBox_ChannelList";
            this.listBox_ChannelList.Size = new System.Drawing.Size(120, 304);
            this.listBox_ChannelList.TabIndex = 1;
            this.listBox_ChannelList.SelectedIndexChanged += new System.EventHandler(this.listBox_ChannelList_SelectedIndexChanged);
            // 
            // listBox_RssList
            // 
            this.listBox_RssList.FormattingEnabled = true;
            this.listBox_RssList.ItemHeight = 12;
            this.listBox_RssList.Location = new System.Drawing.Point(157, 26);
            this.listBox_RssList.Name = "listBox_RssList";
            this.listBox_RssList.Size = new System.Drawing.Size(199, 292);
            this.listBox_RssList.TabIndex = 2;
            // 
            // button_ChannelDel
            // 
            this.button_ChannelDel.Image = Resource1.DeleteHS;
            this.button_ChannelDel.Location = new System.Drawing.Point(126, 96);
            this.button_ChannelDel.Name = "button_ChannelDel";
            this.button_ChannelDel.Size = new System.Drawing.Size(25, 23);
            this.button_ChannelDel.TabIndex = 7;
            this.button_ChannelDel.UseVisualStyleBackColor = true;
            this.button_ChannelDel.Click += new System.EventHandler(this.button_ChannelDel_Click);
            // 
            // button_ChannelEdit
            // 
            this.button_ChannelEdit.Image = Resource1.EditInformationHS;
            this.button_ChannelEdit.Location = new System.Drawing.Point(126, 170);
            this.button_ChannelEdit.Name = "button_ChannelEdit";
            this.button_ChannelEdit.Size = new System.Drawing.Size(25, 23);
            this.button_ChannelEdit.TabIndex = 8;
            this.button_ChannelEdit.UseVisualStyleBackColor = true;
            this.button_ChannelEdit.Click += new System.EventHandler(this.button_ChannelEdit_Click);
            // 
            // button_Edit
            // 
            this.button_Edit.Image = Resource1.EditInformationHS;
            this.button_Edit.Location = new System.Drawing.Point(362, 170);
            this.button_Edit.Name = "button_Edit";
            this.button_Edit.Size = new System.Drawing.Size(25, 23);
            this.button_Edit.TabIndex = 10;
            this.button_Edit.UseVisualStyleBackColor = true;
            this.button_Edit.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_RssDel
            // 
            this.button_RssDel.Image = Resource1.DeleteHS;
            this.button_RssDel.Location = new System.Drawing.Point(362, 96);
            this.button_RssDel.Name = "button_RssDel";
            this.button_RssDel.Size = new System.Drawing.Size(25, 23);
            this.button_RssDel.TabIndex = 9;
            this.button_RssDel.UseVisualStyleBackColor = true;
            this.button_RssDel.Click += new System.EventHandler(this.button_RssDel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-2, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "栏目列表";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(158, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "RSS列表";
            // 
            // ChannelManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 319);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_Edit);
            this.Controls.Add(this.button_RssDel);
            this.Controls.Add(this.button_ChannelEdit);
            this.Controls.Add(this.button_ChannelDel);
            this.Controls.Add(this.listBox_RssList);
            this.Controls.Add(this.listBox_ChannelList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChannelManager";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "频道管理";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
