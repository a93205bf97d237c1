/*
 * Dialog for typing a channel name, used both to create a new channel and to rename an existing
 * one, depending on the flag passed to the constructor. Clicking OK or pressing Enter checks that
 * the text is non-blank. It then adds the channel through MenuBar.AddChannel or renames it through
 * RssSource.ModifyChannel. Either way it calls NavigateBarEvent.NavigateUpdate(0) and closes the
 * form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;


namespace RSSReader
{
	/// <summary>
	/// Add_Modity_Channel 的摘要说明。
	/// </summary>
	public class AddClass : System.Windows.Forms.Form
	{

		//标志，新建还是修改，新建为0，1为修改
		int _flag;
		//被修改栏目的ID值
		int _id;
		private DevComponents.DotNetBar.ButtonX button_OK;
		private DevComponents.DotNetBar.ButtonX buttonX_Cancle;
		private TextInput.TextInput textInput1;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Flag 0 keeps the designer's new-channel title and prompt, and flag 1 switches to rename
		/// mode with channelName as the prompt. On OK any flag other than 0 takes the rename path,
		/// because only 0 is tested.
		/// </summary>
		public AddClass(int flag,int id,string channelName)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			_flag = flag;
			_id = id;//被修改项的ID值

			if (_flag == 1)
			{
				this.Text = "修改栏目名";
				textInput1.InfoText = channelName;
			}
		}
		#region 确定
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// GetText is checked for null before Trim is called, so an empty or whitespace-only
			// entry shows the warning and the dialog stays open.
			if (textInput1.GetText != null && textInput1.GetText.Trim().Length > 0)
			{
				if (_flag == 0)
				{
					
					// The new channel gets the name as typed, untrimmed, while the rename path
					// trims it.
					MenuBar.AddChannel(textInput1.GetText);
					NavigateBarEvent.NavigateUpdate(0);
				
					MessageBox.Show("新的栏目添加成功.", "", MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
				}
				else
				{
					ModifyChnannelName();
					NavigateBarEvent.NavigateUpdate(0);
					
				}
				Close();
			}
			else
			{
				MessageBox.Show("栏目名不能为空格或空字符.","",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
			
		}
		#endregion

		private void textInput1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Enter reuses the OK handler, so validation and closing match a button click.
				button_OK_Click(sender,e);
			}
		}
		/// <summary>
		/// 修改栏目名方法
		/// </summary>
		private void ModifyChnannelName()
		{ 
			
			// A new RssChannel with the edited id and trimmed name is passed to
			// RssSource.ModifyChannel along with the id of the channel to replace.
			RssChannel rc = new RssChannel();
			rc.ChannelId = _id;
			rc.ChannelName = textInput1.GetText.Trim();
			RssSource.ModifyChannel(_id,rc);
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.button_OK = new DevComponents.DotNetBar.ButtonX();
			this.buttonX_Cancle = new DevComponents.DotNetBar.ButtonX();
			this.textInput1 = new TextInput.TextInput();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.button_OK.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.button_OK.Location = new System.Drawing.Point(69, 54);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			this.button_OK.TabIndex = 0;
			this.button_OK.Text = "确定(&O)";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// buttonX_Cancle
			// 
			this.buttonX_Cancle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX_Cancle.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonX_Cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonX_Cancle.Location = new System.Drawing.Point(176, 54);
			this.buttonX_Cancle.Name = "buttonX_Cancle";
			this.buttonX_Cancle.Size = new System.Drawing.Size(75, 23);
			this.buttonX_Cancle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			this.buttonX_Cancle.TabIndex = 2;
			this.buttonX_Cancle.Text = "取消(&C)";
			// 
			// textInput1
			// 
			this.textInput1.BackColor = System.Drawing.Color.Transparent;
			this.textInput1.GetText = null;
			this.textInput1.InfoText = "请输入新建栏目的名称(20个汉字以内)";
			this.textInput1.Location = new System.Drawing.Point(24, 12);
			this.textInput1.Name = "textInput1";
			this.textInput1.Size = new System.Drawing.Size(272, 26);
			this.textInput1.TabIndex = 3;
			this.textInput1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textInput1_KeyDown);
			// 
			// AddClass
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(321, 88);
			this.Controls.Add(this.textInput1);
			this.Controls.Add(this.buttonX_Cancle);
			this.Controls.Add(this.button_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddClass";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新建栏目";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
