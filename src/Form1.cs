/*
 * Lets the user choose between automatic and manual feed updating, using two radio buttons bound
 * to ConfigManager.AutoUpdate. The constructor loads the current setting into the buttons. The OK
 * button writes it back and closes the dialog. Closing the window any other way leaves the setting
 * unchanged.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RSSReader
{
	/// <summary>
	/// Form1 的摘要说明。
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		private DevComponents.DotNetBar.ButtonX button_OK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Overrides the designer default, which checks radioButton1.
			radioButton1.Checked=ConfigManager.AutoUpdate;
			// Sets the second button explicitly, so exactly one of the pair is checked whatever
			// the stored value is.
			radioButton2.Checked=!radioButton1.Checked;
		}
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			ConfigManager.AutoUpdate=radioButton1.Checked;
			Close();
		}
		#region Windows Form Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.button_OK = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(167, 211);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(113, 16);
			this.radioButton2.TabIndex = 6;
			this.radioButton2.Text = "手动更新RSS列表";
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(167, 182);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(191, 16);
			this.radioButton1.TabIndex = 5;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "自动更新(程序启动时开始更新)";
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// button_OK
			// 
			this.button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.button_OK.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.button_OK.Location = new System.Drawing.Point(287, 238);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.button_OK.TabIndex = 4;
			this.button_OK.Text = "确定(&O)";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(529, 442);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.button_OK);
			this.Name = "Form1";
			this.Text = "Form1";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
