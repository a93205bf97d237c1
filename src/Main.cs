/*
 * Hosts the main window: a search bar, a side bar of categories and feeds, and one tab per opened
 * page. The constructor hooks Navigate, Loading and UpdateBar into NavigateBarEvent, fills the
 * style menu, loads Rss.xml and, if AutoUpdate is on, starts a build for every feed. A feed's page
 * is built into temp\<id>.html and shown in a tab keyed by its id.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace RSSReader
{
	/// <summary>
	/// 主窗体：左边是栏目和频道的侧边栏，右边是每个频道一页的标签页.
	/// </summary>
	public class Main : System.Windows.Forms.Form
	{
		/// <summary>
		/// 导入成功后由BackUpManager置为true，导入窗口关闭后主窗体据此重新加载订阅.
		/// </summary>
		public static bool IsUpdate = false;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem menu_File;
		private System.Windows.Forms.ToolStripMenuItem menu_Channel;
		private System.Windows.Forms.ToolStripMenuItem menu_Style;
		private System.Windows.Forms.ToolStripMenuItem menu_Tool;
		private System.Windows.Forms.Panel panel_Search;
		private System.Windows.Forms.TextBox textBox_Search;
		private System.Windows.Forms.Button button_Search;
		private DevComponents.DotNetBar.SideBar sideBar;
		private System.Windows.Forms.TabControl tabControl;

		public Main()
		{
			InitializeComponent();
			NavigateBarEvent.NavigateMethod = new NavigateHandler(this.Navigate);
			NavigateBarEvent.LoadingMethod = new LoadingHandler(this.Loading);
			NavigateBarEvent.NavigateUpdate = new UpdateHandler(this.UpdateBar);

			//每个样式表一个菜单项，temp\里没有样式时用第一个
			Directory.CreateDirectory("temp");
			string[] styles = Directory.GetFiles("style", "*.css");
			// The sort sets the menu order and the default sheet, so with blue.css and green.css
			// present the default is blue.css.
			Array.Sort(styles);
			for (int i = 0; i < styles.Length; i++)
				menu_Style.DropDownItems.Add(Path.GetFileName(styles[i]), null, new EventHandler(this.menu_Style_Click));
			// temp\css.bin holds the applied sheet. It is seeded only when absent, so a style
			// chosen in an earlier run is kept.
			if (!File.Exists("temp\\css.bin") && styles.Length > 0)
				StyleManager.ChangeStyle(Path.GetFileName(styles[0]));

			LoadRss();
			if (ConfigManager.AutoUpdate)
			{
				ArrayList rssList = new RssSource().RssList;
				for (int i = 0; i < rssList.Count; i++)
				{
					// The feed is marked as built before its build starts, so a later click on it
					// shows temp\<id>.html without fetching again. The second argument is false
					// here and true in Navigate, which waits to show the page.
					RssSource.SetUpdateStatu(((Rss)rssList[i]).RssId, true);
					new HtmlBuilder(((Rss)rssList[i]).RssId, false);
				}
			}
		}

		/// <summary>
		/// 从Rss.xml加载订阅并重建侧边栏
		/// </summary>
		private void LoadRss()
		{
			//XmlSerializer把读到的项加进已有的静态列表，所以先清空
			RssSource.GetAllChannelList().Clear();
			new RssSource().RssList.Clear();
			XmlAccess.LoadRss();
			InitBar();
		}
		private void InitBar()
		{
			sideBar.Panels.Clear();
			new ItemBar().InitBar(ref sideBar);
		}
		private void UpdateBar(int flag)
		{
			XmlAccess.SaveRss(new RssSource());
			InitBar();
		}

		/// <summary>
		/// 本次运行已生成过该频道的页面就直接显示，否则生成后由LoadingMethod显示
		/// </summary>
		private void Navigate(string rssIdText)
		{
			int rssId = int.Parse(rssIdText);
			// The mark lasts only for this run and is set as a build starts. A failed fetch clears
			// it, so the next click fetches again.
			if (RssSource.GetUpdateStatuById(rssId))
				ShowRss(rssId);
			else
			{
				RssSource.SetUpdateStatu(rssId, true);
				new HtmlBuilder(rssId, true);
			}
		}
		private void Loading(int rssId)
		{
			//在HtmlBuilder的线程上调用，转到窗体的线程
			this.Invoke(new LoadingHandler(this.ShowRss), new object[] { rssId });
		}
		private void ShowRss(int rssId)
		{
			// Feed 11 opens the full path of temp\11.html in the tab named "11", with the feed's
			// title as the tab text.
			ShowPage(rssId.ToString(), RssSource.GetRssTitleById(rssId), Path.GetFullPath(Path.Combine("temp", rssId + ".html")));
		}
		/// <summary>
		/// 每个key一个标签页，再次打开时重用
		/// </summary>
		private void ShowPage(string key, string title, string url)
		{
			// Each tab nests a panel and then a browser, so the browser is always at
			// Controls[0].Controls[0]. Code that reads the page back depends on that nesting.
			if (!tabControl.TabPages.ContainsKey(key))
			{
				TabPage page = new TabPage();
				page.Name = key;
				DevComponents.DotNetBar.TabControlPanel panel = CompnentBuilder.GetPanel();
				WebBrowser browser = new WebBrowser();
				browser.Dock = DockStyle.Fill;
				panel.Controls.Add(browser);
				page.Controls.Add(panel);
				tabControl.TabPages.Add(page);
			}
			TabPage tab = tabControl.TabPages[key];
			tab.Text = title;
			((WebBrowser)tab.Controls[0].Controls[0]).Navigate(url);
			tabControl.SelectedTab = tab;
		}

		private void button_Search_Click(object sender, System.EventArgs e)
		{
			// The words are appended as typed to the search prefix. The whole URL is also the tab
			// key, so the same search reuses its tab.
			string url = SearchManager.GetSearchString() + textBox_Search.Text;
			ShowPage(url, textBox_Search.Text, url);
		}
		private void menu_Style_Click(object sender, System.EventArgs e)
		{
			StyleManager.ChangeStyle(((ToolStripItem)sender).Text);
		}
		private void menu_Input_Click(object sender, System.EventArgs e)
		{
			new BackUpManager(true).ShowDialog(this);
			// Only the import dialog sets IsUpdate. Resetting it after the reload keeps a later
			// failed import from reloading again.
			if (IsUpdate)
			{
				LoadRss();
				IsUpdate = false;
			}
		}
		private void menu_Output_Click(object sender, System.EventArgs e)
		{
			new BackUpManager(false).ShowDialog(this);
		}
		private void menu_AddClass_Click(object sender, System.EventArgs e)
		{
			new AddClass(0, 0, "").ShowDialog(this);
		}
		private void menu_AddChannel_Click(object sender, System.EventArgs e)
		{
			new AddChannel(0, 0).ShowDialog(this);
		}
		private void menu_Manager_Click(object sender, System.EventArgs e)
		{
			new ChannelManager().ShowDialog(this);
		}
		private void menu_Option_Click(object sender, System.EventArgs e)
		{
			new Form1().ShowDialog(this);
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.menu_File = new System.Windows.Forms.ToolStripMenuItem("文件(&F)");
			this.menu_Channel = new System.Windows.Forms.ToolStripMenuItem("频道(&C)");
			this.menu_Style = new System.Windows.Forms.ToolStripMenuItem("样式(&S)");
			this.menu_Tool = new System.Windows.Forms.ToolStripMenuItem("工具(&T)");
			this.panel_Search = new System.Windows.Forms.Panel();
			this.textBox_Search = new System.Windows.Forms.TextBox();
			this.button_Search = new System.Windows.Forms.Button();
			this.sideBar = new DevComponents.DotNetBar.SideBar();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menu_File.DropDownItems.Add("导入订阅(&I)...", null, new System.EventHandler(this.menu_Input_Click));
			this.menu_File.DropDownItems.Add("导出订阅(&E)...", null, new System.EventHandler(this.menu_Output_Click));
			this.menu_Channel.DropDownItems.Add("新建栏目(&N)...", null, new System.EventHandler(this.menu_AddClass_Click));
			this.menu_Channel.DropDownItems.Add("添加频道(&A)...", null, new System.EventHandler(this.menu_AddChannel_Click));
			this.menu_Channel.DropDownItems.Add("频道管理(&M)...", null, new System.EventHandler(this.menu_Manager_Click));
			this.menu_Tool.DropDownItems.Add("选项(&O)...", null, new System.EventHandler(this.menu_Option_Click));
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menu_File, this.menu_Channel, this.menu_Style, this.menu_Tool });
			this.menuStrip.Name = "menuStrip";
			// 
			// panel_Search
			// 
			this.textBox_Search.Location = new System.Drawing.Point(3, 3);
			this.textBox_Search.Name = "textBox_Search";
			this.textBox_Search.Size = new System.Drawing.Size(300, 21);
			this.button_Search.Location = new System.Drawing.Point(309, 2);
			this.button_Search.Name = "button_Search";
			this.button_Search.Size = new System.Drawing.Size(75, 23);
			this.button_Search.Text = "搜索";
			this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
			this.panel_Search.Controls.Add(this.textBox_Search);
			this.panel_Search.Controls.Add(this.button_Search);
			this.panel_Search.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel_Search.Name = "panel_Search";
			this.panel_Search.Size = new System.Drawing.Size(800, 27);
			// 
			// sideBar
			// 
			this.sideBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.sideBar.Name = "sideBar";
			this.sideBar.Size = new System.Drawing.Size(200, 500);
			// 
			// tabControl
			// 
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Name = "tabControl";
			// 
			// Main
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 560);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.sideBar);
			this.Controls.Add(this.panel_Search);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "Main";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RSS阅读器";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
