/*
 * Drives the main window through the Ui helpers, checking export and import of Rss.xml, the style
 * menu, the search tab and the start-up update option. Each test first writes its own
 * subscriptions. Handlers for dialogs are registered with Ui.OnNextForm before the menu click that
 * opens them.
 */
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace RSSReader.Tests
{
	public class MainWindowTests
	{
		/// <summary>
		/// The handler must be registered before the menu click, because ShowDialog blocks and the
		/// handler runs inside its modal loop. The returned holder gets the message box text once
		/// the dialog is answered.
		/// </summary>
		static StringBuilder BackUp(Main main, string item, string file)
		{
			StringBuilder said = null;
			Ui.OnNextForm(delegate(Form dialog)
			{
				// Started as the README says, the exe's folder is the working folder; under the
				// test host it is not, so the dialog is pointed at the Rss.xml that the program uses.
				dialog.GetType().GetField("localFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, Path.GetFullPath("Rss.xml"));
				Ui.Field<TextBox>(dialog, "textBox_FilePath").Text = file;
				said = Ui.Answer(DialogResult.OK);
				Ui.Click(dialog, "button_OK");
			});
			Ui.Menu(main, "menu_File", item);
			return said;
		}

		[Fact]
		public void ExportWritesSubscriptionsToRssFile()
		{
			Ui.Subscriptions(Ui.Channel(1, "News"), Ui.Feed(11, 1, "Daily", "http://127.0.0.1/a"));
			File.Delete("backup.rss");
			Main main = Ui.Start();
			Assert.Equal("导出成功!", BackUp(main, "导出订阅(&E)...", Path.GetFullPath("backup.rss")).ToString());
			// The export is an exact text copy of Rss.xml.
			Assert.Equal(File.ReadAllText("Rss.xml"), File.ReadAllText("backup.rss"));
			main.Close();
		}

		[Fact]
		public void ImportShowsExactlyTheImportedSubscriptions()
		{
			Ui.Subscriptions(Ui.Channel(2, "Tech"), Ui.Feed(21, 2, "Code", "http://127.0.0.1/b"));
			File.Copy("Rss.xml", "import.rss", true);
			Ui.Subscriptions(Ui.Channel(1, "News"), Ui.Feed(11, 1, "Daily", "http://127.0.0.1/a"));
			Main main = Ui.Start();
			// A missing file fails and leaves the bar unchanged. A good file then replaces the
			// News feeds with Tech rather than merging them, and Main clears IsUpdate after its
			// reload.
			Assert.Equal("导入失败!", BackUp(main, "导入订阅(&I)...", Path.GetFullPath("missing.rss")).ToString());
			Assert.Equal("News:[Daily]", Ui.Bar(main));
			Assert.StartsWith("导入成功", BackUp(main, "导入订阅(&I)...", Path.GetFullPath("import.rss")).ToString());
			Assert.Equal("Tech:[Code]", Ui.Bar(main));
			Assert.False(Main.IsUpdate);
			main.Close();
			// A fresh start that reads Rss.xml shows only Tech, so the import was saved to disk.
			Assert.Equal("Tech:[Code]", Ui.Bar(Ui.Start()));
		}

		[Fact]
		public void StyleMenuCopiesChosenSheetToTheOneThePagesLink()
		{
			Ui.Subscriptions();
			Main main = Ui.Start();
			// With temp deleted, start-up applies the first sheet in sorted order, blue.css.
			Assert.Equal(File.ReadAllText("style/blue.css"), File.ReadAllText("temp/css.bin"));
			Ui.Menu(main, "menu_Style", "green.css");
			Assert.Equal(File.ReadAllText("style/green.css"), File.ReadAllText("temp/css.bin"));
			main.Close();
		}

		[Fact]
		public void SearchOpensTabOnEngineAddressWithTheWords()
		{
			Ui.Subscriptions();
			Main main = Ui.Start();
			Ui.Field<TextBox>(main, "textBox_Search").Text = "rss reader";
			Ui.Click(main, "button_Search");
			TabPage tab = Ui.Field<TabControl>(main, "tabControl").SelectedTab;
			// The tab key is the whole search URL, with the words kept as typed, space included.
			Assert.Equal("http://www.baidu.com/s?wd=rss reader", tab.Name);
			Assert.Equal("rss reader", tab.Text);
			main.Close();
		}

		static void Options(Main main, string choice)
		{
			Ui.OnNextForm(delegate(Form options)
			{
				Ui.Field<RadioButton>(options, choice).Checked = true;
				Ui.Click(options, "button_OK");
			});
			Ui.Menu(main, "menu_Tool", "选项(&O)...");
		}

		[Fact]
		public void OptionsChooseAutomaticOrManualUpdateAtStart()
		{
			using (FeedServer server = new FeedServer(FeedServer.Items(3)))
			{
				Ui.Subscriptions(Ui.Channel(1, "News"), Ui.Feed(11, 1, "Daily", server.Url), Ui.Feed(12, 1, "Weekly", server.Url));
				Main main = Ui.Start();
				Assert.Equal(0, server.Requests);
				// radioButton1 picks automatic update, and the choice is saved in the exe's config
				// under AutoUpdate.
				Options(main, "radioButton1");
				main.Close();
				Assert.Contains("key=\"AutoUpdate\" value=\"True\"", File.ReadAllText(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath));

				// Every feed is fetched at start, and opening one then shows its page at once.
				main = Ui.Start();
				Assert.True(Ui.WaitFor(() => File.Exists("temp/11.html") && File.Exists("temp/12.html")));
				Assert.True(Ui.Field<RadioButton>(new Form1(), "radioButton1").Checked);
				Ui.ClickFeed(main, "Daily");
				Assert.NotNull(Ui.Page(main, "11"));
				// The two requests are one per feed at start and none for the click, since start
				// had already marked both feeds as built.
				Assert.Equal(2, server.Requests);

				Options(main, "radioButton2");
				main.Close();
				Directory.Delete("temp", true);
				main = Ui.Start();
				Assert.True(Ui.Field<RadioButton>(new Form1(), "radioButton2").Checked);
				// After manual update is chosen and temp is deleted, a one-second wait brings no
				// new request and no page.
				System.Threading.Thread.Sleep(1000);
				Assert.Equal(2, server.Requests);
				Assert.False(File.Exists("temp/11.html"));
				main.Close();
			}
		}
	}
}
