/*
 * Dialog that either imports a backup file into the local Rss.xml or exports Rss.xml to a backup
 * file. The mode is fixed by the constructor argument. BrowseFile fills the path box from an open
 * or save dialog. OK passes that path and the local file to RssBackUpManager.InputFile or
 * OutputFile, reports the result and closes the form.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace RSSReader
{
	/// <summary>
	/// 提供用户进行RSSReader导出备份与导入备份文件操作.
	/// </summary>
	public class BackUpManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButton_Output;
		private System.Windows.Forms.RadioButton radioButton_Input;
		private System.Windows.Forms.TextBox textBox_FilePath;
		private System.Windows.Forms.Label label;
		private DevComponents.DotNetBar.ButtonX buttonX_Cancle;
		private DevComponents.DotNetBar.ButtonX button_OK;
		private DevComponents.DotNetBar.ButtonX buttonX_Browser;

		/// <summary>
		/// True for import and false for export. It is set once in the constructor and read by
		/// BrowseFile and the OK handler.
		/// </summary>
		private bool IsInput = false;
		/// <summary>
		/// Settings file in the startup folder, used as the local side of both import and export.
		/// </summary>
		string localFile = Application.StartupPath +  "//Rss.xml";
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// 构造函数，构造一个备份窗口.
		/// </summary>
		/// <param name="action">是否可用，true，表示可用，为导入窗口。false表示不可用，为导出窗口</param>
		public BackUpManager(bool action)
		{
			InitializeComponent();
			
			// In import mode the import radio button is checked and only it is enabled. In export
			// mode the import button is disabled and only export is enabled, so the user cannot
			// switch modes here.
			IsInput = action;
			radioButton_Input.Checked = IsInput;
			radioButton_Input.Enabled = IsInput;
			radioButton_Output.Enabled = !IsInput;
		
		}
		
		/*备份事件处理*/
		#region buttonX_Browser_Click
		/// <summary>
		/// 浏览.
		/// </summary>
		private void buttonX_Browser_Click(object sender, System.EventArgs e)
		{
			BrowseFile();

		
		}
		#endregion

		/// <summary>
		/// 浏览按钮事件处理
		/// </summary>
		private void BrowseFile()
		{
			// Import uses an open dialog and export uses a save dialog so a new name can be
			// chosen. Both filter to *.rss, and cancelling leaves the path box unchanged.
			if (IsInput)
			{	
				System.Windows.Forms.OpenFileDialog ofd = new OpenFileDialog();
				ofd.Filter = "RSS Reader备份文件|*.rss";
				if (ofd.ShowDialog() == DialogResult.OK)
				{
					textBox_FilePath.Text = ofd.FileName;
				
				}
			}
			else
			{
				System.Windows.Forms.SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = "RSS Reader备份文件|*.rss";
				if (sfd.ShowDialog() == DialogResult.OK)
				{
					textBox_FilePath.Text = sfd.FileName;
				}
			}
			
		
		}

		/// <summary>
		/// 取消.
		/// </summary>
		private void buttonX_Cancle_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// 确定.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			#region 导入
			if (IsInput)
			{
				// The path box text is passed exactly as typed, and RssBackUpManager's boolean
				// result picks the message.
				if (RssBackUpManager.InputFile(textBox_FilePath.Text,localFile))
				{
					MessageBox.Show("导入成功，请点击‘确定’重新启动应用程序。","",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					
					// A successful import only sets Main.IsUpdate; no restart happens here.
					Main.IsUpdate = true;
				}
				else
				{
					MessageBox.Show("导入失败!","",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
				// The dialog closes whether the import succeeded or failed, and export below does
				// the same.
				Close();
			}
			#endregion
			#region 导出
			else
			{
				if (RssBackUpManager.OutputFile(textBox_FilePath.Text,localFile))
				{
					MessageBox.Show("导出成功!","",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show("导出失败!","",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
				Close();
			}
			#endregion
		
		}
		
		/// <summary>
		/// 通过重新启动辅助程序来重新启动程序.
		/// </summary>
		private void RestartApp()
		{
			// Starts Restart.exe from the startup folder, then exits this application.
			System.Diagnostics.Process.Start(Application.StartupPath + "//Restart.exe");
			Application.Exit();
		}
		
	


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButton_Output = new System.Windows.Forms.RadioButton();
			this.radioButton_Input = new System.Windows.Forms.RadioButton();
			this.textBox_FilePath = new System.Windows.Forms.TextBox();
			this.label = new System.Windows.Forms.Label();
			this.buttonX_Cancle = new DevComponents.DotNetBar.ButtonX();
			this.button_OK = new DevComponents.DotNetBar.ButtonX();
			this.buttonX_Browser = new DevComponents.DotNetBar.ButtonX();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButton_Output);
			this.groupBox1.Controls.Add(this.radioButton_Input);
			this.groupBox1.Location = new System.Drawing.Point(9, 2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(398, 69);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "类型";
			// 
			// radioButton_Output
			// 
			this.radioButton_Output.AutoSize = true;
			this.radioButton_Output.Location = new System.Drawing.Point(7, 43);
			this.radioButton_Output.Name = "radioButton_Output";
			this.radioButton_Output.Size = new System.Drawing.Size(107, 16);
			this.radioButton_Output.TabIndex = 1;
			this.radioButton_Output.TabStop = true;
			this.radioButton_Output.Text = "导出为备份文件";
			this.radioButton_Output.UseVisualStyleBackColor = true;
			// 
			// radioButton_Input
			// 
			this.radioButton_Input.AutoSize = true;
			this.radioButton_Input.Location = new System.Drawing.Point(7, 19);
			this.radioButton_Input.Name = "radioButton_Input";
			this.radioButton_Input.Size = new System.Drawing.Size(251, 16);
			this.radioButton_Input.TabIndex = 0;
			this.radioButton_Input.TabStop = true;
			this.radioButton_Input.Text = "从备份文件中导入(需要重新启动应用程序)";
			this.radioButton_Input.UseVisualStyleBackColor = true;
			// 
			// textBox_FilePath
			// 
			this.textBox_FilePath.Location = new System.Drawing.Point(9, 97);
			this.textBox_FilePath.Name = "textBox_FilePath";
			this.textBox_FilePath.Size = new System.Drawing.Size(326, 21);
			this.textBox_FilePath.TabIndex = 1;
			// 
			// label
			// 
			this.label.AutoSize = true;
			this.label.Location = new System.Drawing.Point(9, 78);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(65, 12);
			this.label.TabIndex = 2;
			this.label.Text = "文件路径：";
			// 
			// buttonX_Cancle
			// 
			this.buttonX_Cancle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX_Cancle.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonX_Cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonX_Cancle.Location = new System.Drawing.Point(224, 130);
			this.buttonX_Cancle.Name = "buttonX_Cancle";
			this.buttonX_Cancle.Size = new System.Drawing.Size(75, 23);
			this.buttonX_Cancle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			this.buttonX_Cancle.TabIndex = 4;
			this.buttonX_Cancle.Text = "取消(&C)";
			this.buttonX_Cancle.Click += new System.EventHandler(this.buttonX_Cancle_Click);
			// 
			// button_OK
			// 
			this.button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.button_OK.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.button_OK.Location = new System.Drawing.Point(117, 130);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			this.button_OK.TabIndex = 3;
			this.button_OK.Text = "确定(&O)";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// buttonX_Browser
			// 
			this.buttonX_Browser.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX_Browser.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonX_Browser.Location = new System.Drawing.Point(341, 95);
			this.buttonX_Browser.Name = "buttonX_Browser";
			this.buttonX_Browser.Size = new System.Drawing.Size(63, 23);
			this.buttonX_Browser.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.buttonX_Browser.TabIndex = 5;
			this.buttonX_Browser.Text = "浏览...";
			this.buttonX_Browser.Click += new System.EventHandler(this.buttonX_Browser_Click);
			// 
			// BackUpManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(416, 165);
			this.Controls.Add(this.buttonX_Browser);
			this.Controls.Add(this.buttonX_Cancle);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.label);
			this.Controls.Add(this.textBox_FilePath);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BackUpManager";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "导入/导出设置向导";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
