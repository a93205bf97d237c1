/*
 * Dialog that creates or edits one RSS subscription. The constructor fills the channel drop-down
 * from RssSource and, when Flag is 1, loads the record named by id into the form. The OK handler
 * requires a non-blank name and address. It then inserts a new Rss (flag 0) or rewrites the one
 * with _id, resolving the channel id from the selected channel name. Finally it raises
 * NavigateBarEvent.NavigateUpdate(0) and closes. The verify button only checks that a web request
 * to the address gets a response.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using MultiPageWebBrowser;
using TextInput;
using System.Net;
using System.Data.SqlClient;

namespace RSSReader
{
	/// <summary>
	/// AddChannel 的摘要说明。
	/// </summary>
	public class AddChannel : System.Windows.Forms.Form
	{
		#region private
		private System.Windows.Forms.ComboBox comboBox_Channel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevComponents.DotNetBar.ButtonX buttonX_Cancle;
		private DevComponents.DotNetBar.ButtonX button_OK;
		private System.Windows.Forms.Label label3;
		private DevComponents.DotNetBar.ButtonX button_ValidUrl;
		/// <summary>
		/// A value of 1 selects edit mode in the constructor; in button_OK_Click, 0 inserts and
		/// every other value modifies.
		/// </summary>
		private int _flag;
		private TextInput.TextInput textInput_Rss;
		private int _id;
        private TextInput.TextInput textInput_Name;
		private bool _modify;//这个标记是用来判断添加订阅时名字以及连接是否进行更改	
	    private System.ComponentModel.IContainer components = null;
	    private void InitializeComponent()
	    {
		    this.comboBox_Channel = new System.Windows.Forms.ComboBox();
		    this.label1 = new System.Windows.Forms.Label();
		    this.label2 = new System.Windows.Forms.Label();
		    this.buttonX_Cancle = new DevComponents.DotNetBar.ButtonX();
		    this.button_OK = new DevComponents.DotNetBar.ButtonX();
		    this.label3 = new System.Windows.Forms.Label();
		    this.button_ValidUrl = new DevComponents.DotNetBar.ButtonX();
		    this.textInput_Rss = new TextInput.TextInput();
		    this.textInput_Name = new TextInput.TextInput();
		    this.SuspendLayout();
		    // 
		    // comboBox_Channel
		    // 
		    this.comboBox_Channel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.comboBox_Channel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
		    this.comboBox_Channel.FormattingEnabled = true;
		    this.comboBox_Channel.Location = new System.Drawing.Point(111, 12);
		    this.comboBox_Channel.Name = "comboBox_Channel";
		    this.comboBox_Channel.Size = new System.Drawing.Size(271, 20);
		    this.comboBox_Channel.TabIndex = 0;
		    // 
		    // label1
		    // 
		    this.label1.AutoSize = true;
		    this.label1.Location = new System.Drawing.Point(28, 16);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(77, 12);
		    this.label1.TabIndex = 8;
		    this.label1.Text = "请选择栏目：";
		    // 
		    // label2
		    // 
		    this.label2.AutoSize = true;
		    this.label2.Location = new System.Drawing.Point(28, 87);
		    this.label2.Name = "label2";
		    this.label2.Size = new System.Drawing.Size(77, 12);
		    this.label2.TabIndex = 9;
		    this.label2.Text = "请输入名称：";
		    // 
		    // buttonX_Cancle
		    // 
		    this.buttonX_Cancle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		    this.buttonX_Cancle.ColorScheme.DockSiteBackColorGradientAngle = 0;
		    this.buttonX_Cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    this.buttonX_Cancle.Location = new System.Drawing.Point(221, 118);
		    this.buttonX_Cancle.Name = "buttonX_Cancle";
		    this.buttonX_Cancle.Size = new System.Drawing.Size(75, 23);
		    this.buttonX_Cancle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
		    this.buttonX_Cancle.TabIndex = 3;
		    this.buttonX_Cancle.Text = "取消(&C)";
		    // 
		    // button_OK
		    // 
		    this.button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		    this.button_OK.ColorScheme.DockSiteBackColorGradientAngle = 0;
		    this.button_OK.Location = new System.Drawing.Point(114, 118);
		    this.button_OK.Name = "button_OK";
		    this.button_OK.Size = new System.Drawing.Size(75, 23);
		    this.button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
		    this.button_OK.TabIndex = 2;
		    this.button_OK.Text = "确定(&O)";
		    this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
		    // 
		    // label3
		    // 
		    this.label3.AutoSize = true;
		    this.label3.Location = new System.Drawing.Point(28, 52);
		    this.label3.Name = "label3";
		    this.label3.Size = new System.Drawing.Size(77, 12);
		    this.label3.TabIndex = 11;
		    this.label3.Text = "请输入地址：";
		    // 
		    // button_ValidUrl
		    // 
		    this.button_ValidUrl.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTab;
		    this.button_ValidUrl.AutoExpandOnClick = true;
		    this.button_ValidUrl.BackgroundImage = global::RSSReader.Resource1.rssValid;
		    this.button_ValidUrl.ColorScheme.DockSiteBackColorGradientAngle = 0;
		    this.button_ValidUrl.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		    this.button_ValidUrl.HoverImage = global::RSSReader.Resource1.rssValid;
		    this.button_ValidUrl.Image = global::RSSReader.Resource1.rssValid;
		    this.button_ValidUrl.Location = new System.Drawing.Point(381, 44);
		    this.button_ValidUrl.Name = "button_ValidUrl";
		    this.button_ValidUrl.Size = new System.Drawing.Size(24, 24);
		    this.button_ValidUrl.TabIndex = 13;
		    this.button_ValidUrl.Tooltip = "<font color=\"#53535C\">验证RSS地址</font>";
		    this.button_ValidUrl.Click += new System.EventHandler(this.button_ValidUrl_Click);
		    // 
		    // textInput_Rss
		    // 
		    this.textInput_Rss.BackColor = System.Drawing.Color.Transparent;
		    this.textInput_Rss.GetText = null;
		    this.textInput_Rss.InfoText = "请输入新建频道的RSS地址";
		    this.textInput_Rss.Location = new System.Drawing.Point(108, 44);
		    this.textInput_Rss.Name = "textInput_Rss";
		    this.textInput_Rss.Size = new System.Drawing.Size(274, 26);
		    this.textInput_Rss.TabIndex = 14;
		    // 
		    // textInput_Name
		    // 
		    this.textInput_Name.BackColor = System.Drawing.Color.Transparent;
		    this.textInput_Name.GetText = null;
		    this.textInput_Name.InfoText = "请输入新建频道的名称(20个汉字以内)";
		    this.textInput_Name.Location = new System.Drawing.Point(108, 77);
		    this.textInput_Name.Name = "textInput_Name";
		    this.textInput_Name.Size = new System.Drawing.Size(274, 26);
		    this.textInput_Name.TabIndex = 15;
		    // 
		    // AddChannel
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(411, 153);
		    this.Controls.Add(this.textInput_Name);
		    this.Controls.Add(this.textInput_Rss);
		    this.Controls.Add(this.button_ValidUrl);
		    this.Controls.Add(this.label3);
		    this.Controls.Add(this.buttonX_Cancle);
		    this.Controls.Add(this.button_OK);
		    this.Controls.Add(this.label2);
		    this.Controls.Add(this.label1);
		    this.Controls.Add(this.comboBox_Channel);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		    this.KeyPreview = true;
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "AddChannel";
		    this.ShowIcon = false;
		    this.ShowInTaskbar = false;
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		    this.Text = "添加频道";
		    this.ResumeLayout(false);
		    this.PerformLayout();

	    }
	    /// <summary> 
	    /// 清理所有正在使用的资源。
	    /// </summary>
	    protected override void Dispose(bool disposing)
	    {
		    if (disposing && (components != null))
		    {
			    components.Dispose();
		    }
		    base.Dispose(disposing);
	    }
	    #endregion private
	    //用于验证过的标记
	    private bool  _isValidateUrl=false;
		
		public AddChannel(int Flag,int id)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();		
			// Must run before InitRss, because InitRss sets SelectedIndex and needs the items
			// already present; _flag and _id are assigned next because InitRss reads _id.
			FillChannelList();


			this._flag=Flag;
			this._id=id;
		    //如果Flag为1,那么该界面用于修改RSS信息
			if(_flag==1)
			{
				this.Text="修改RSS信息";				
				this.InitRss();
				_modify=true;            
			}
		}
		
	  public void FillChannelList()
		{   
			ArrayList list;
			list=RssSource.GetAllChannelList();
			for(int i=0;i<list.Count;i++)
			{
				// Items follow GetAllChannelList order, so a combo index equals that list's index,
				// which InitRss relies on.
				comboBox_Channel.Items.Add(((RssChannel)list[i]).ChannelName);
			}
			if(comboBox_Channel.Items.Count>0)
				comboBox_Channel.SelectedIndex=0;
		}
		/// <summary>
		/// 验证RSS地址按钮事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_ValidUrl_Click(object sender, System.EventArgs e)
		{
			// GetText starts as null from InitializeComponent, so nothing is requested until text
			// is present.
			if(textInput_Rss.GetText!=null)
				
			{
				if(ValidRssRul(this.textInput_Rss.GetText))
				{
					MessageBox.Show("该RSS地址可用");
					this._isValidateUrl=true;
				}
				else
					MessageBox.Show("该Rss地址可能不是一个有效的RSS地址.","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk);
			}

		}
		/// <summary>
		/// 验证RSS地址
		/// </summary>
		/// <param name="rssUrl"></param>
		/// <returns></returns>
		private bool ValidRssRul(string rssUrl)
		{
			// Any exception yields false, whether from a malformed address in Create or a failed
			// request in GetResponse; success only proves a response arrived, and the body is not
			// read as RSS.
			try
			{
				WebRequest rssRequest=WebRequest.Create(rssUrl);
				WebResponse rssResponse=rssRequest.GetResponse();
				rssResponse.Close();
			}
			catch
			{return false;}
				return true;
		}
		/// <summary>
		/// 添加一个RSS
		/// </summary>
		/// <param name="rssUrl"></param>
		/// <param name="rssTitle"></param>
		private void InsertRss(string rssUrl,string rssTitle)
		{
			Rss rssEntity=new Rss();
			// New records get a fresh id from Common.GetIndentity, while ModifyRss keeps _id
			// instead.
			rssEntity.RssId=Common.GetIndentity();
			rssEntity.RssLink=rssUrl;
			rssEntity.RssTitle=rssTitle;
			// The channel id is looked up by the selected channel's display name.
			rssEntity.RssChannel=RssSource.GetChannelIdByName(comboBox_Channel.Text);
			RssSource.AddRss(rssEntity);
		}
		private void ModifyRss(string rssUrl,string rssTitle)
		{
			Rss rssEntity=new Rss();
			rssEntity.RssId=this._id;
			rssEntity.RssLink=rssUrl;
			rssEntity.RssTitle=rssTitle;
			rssEntity.RssChannel=RssSource.GetChannelIdByName(comboBox_Channel.Text);
			RssSource.ModifyRss(rssEntity);
		}
		/// <summary>
		/// 初始化
		/// </summary>
		private void InitRss()
		{
			textInput_Name.InfoText=RssSource.GetRssTitleById(this._id);
			textInput_Rss.InfoText=RssSource.GetRssLinkById(this._id);
			//选中该RSS所在的栏目
			ArrayList rssList=new RssSource().RssList;
			// Scans every stored Rss for _id and takes the first channel returned for its
			// RssChannel. It then finds that channel's position in GetAllChannelList with
			// ArrayList.IndexOf, which compares by Equals.
			for(int i=0;i<rssList.Count;i++)
				if(((Rss)rssList[i]).RssId==this._id)
					comboBox_Channel.SelectedIndex=RssSource.GetAllChannelList().IndexOf(RssSource.GetChannelList(((Rss)rssList[i]).RssChannel)[0]);
		}
       /// <summary>
		/// 验证RSS地址
		/// </summary>
		/// <param name="rssUrl"></param>
		private void ValidateRss(string rssUrl)
		{
		   WebRequest rssRequest=WebRequest.Create(rssUrl);
		   WebResponse rssResponse=rssRequest.GetResponse();		   				
		}

		/// <summary>
		/// 确定按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			//数据合法性检验
			if(this.textInput_Rss.GetText!=null&&this.textInput_Name.GetText!=null&&this.textInput_Rss.GetText.Trim().Length>0&&this.textInput_Name.GetText.Trim().Length>0)
			{
              // Reached only when both inputs are non-null and non-blank after Trim; the untrimmed
              // text is what gets stored.
              if(this._flag==0)
				{
					this.InsertRss(this.textInput_Rss.GetText,this.textInput_Name.GetText);
				}
				else
				{
					this.ModifyRss(this.textInput_Rss.GetText,this.textInput_Name.GetText);
				}
               // Raised only after the insert or update call returns; the dialog then closes.
               NavigateBarEvent.NavigateUpdate(0);
				this.Close();				    
			}
			else
				MessageBox.Show("信息填写不完全，请检查.","",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}
	}
}
