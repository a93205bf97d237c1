/*
 * Wraps a TextBox that shows grey hint text while it is empty and unfocused, and keeps the real
 * input in _text, which stays null until something is typed. Entering the box clears the hint, and
 * leaving it empty brings the hint back.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TextInput
{
	/// <summary>
	/// 带提示文字的输入框：框内为空且未在输入时显示灰色的InfoText.
	/// </summary>
	public class TextInput : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox textBox;
		private string _infoText;
		//未输入任何内容时为null
		private string _text;

		public TextInput()
		{
			textBox = new System.Windows.Forms.TextBox();
			textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			textBox.Enter += new System.EventHandler(this.textBox_Enter);
			textBox.Leave += new System.EventHandler(this.textBox_Leave);
			textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			this.Controls.Add(textBox);
		}

		/// <summary>
		/// 提示文字
		/// </summary>
		public string InfoText
		{
			get{return _infoText;}
			set{_infoText=value;ShowInfo();}
		}

		/// <summary>
		/// 输入的文字
		/// </summary>
		public string GetText
		{
			get{return _text;}
			set{_text=value;ShowInfo();}
		}

		private void ShowInfo()
		{
			textBox.ForeColor=_text==null&&!textBox.Focused?Color.Gray:SystemColors.WindowText;
			textBox.Text=_text==null&&!textBox.Focused?_infoText:_text;
		}

		private void textBox_Enter(object sender, System.EventArgs e)
		{
			if(_text==null)
			{
				textBox.ForeColor=SystemColors.WindowText;
				textBox.Text="";
			}
		}

		private void textBox_Leave(object sender, System.EventArgs e)
		{
			if(textBox.Text.Length==0)
			{
				_text=null;
				textBox.ForeColor=Color.Gray;
				textBox.Text=_infoText;
			}
		}

		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			// Grey marks the hint, so writing the hint never counts as input. Once _text is
			// non-null, clearing the box stores "" until Leave resets _text to null.
			if(textBox.ForeColor!=Color.Gray)
				_text=textBox.Text.Length>0||_text!=null?textBox.Text:null;
		}

		private void textBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Re-raises each key press as this control's own KeyDown, so the host form can react
			// to Enter.
			this.OnKeyDown(e);
		}
	}
}
