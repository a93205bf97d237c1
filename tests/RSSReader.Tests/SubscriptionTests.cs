/*
 * Exercises the category and feed dialogs: grouping on the side bar at start, adding a category,
 * adding and validating a feed, and the manager's rename, edit and delete. The tests check results
 * through Ui.Bar, which writes each header as "Name:" and each button as "[Title]". Most tests
 * restart the window to show that the change reached Rss.xml.
 */
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace RSSReader.Tests
{
	public class SubscriptionTests
	{
		[Fact]
		public void StartShowsOnePanelPerCategoryAndOneButtonPerFeed()
		{
			Ui.Subscriptions(Ui.Channel(1, "News"), Ui.Channel(2, "Tech"),
				Ui.Feed(11, 1, "Daily", "http://127.0.0.1/a"), Ui.Feed(21, 2, "Code", "http://127.0.0.1/b"),
				Ui.Feed(12, 1, "Weekly", "http://127.0.0.1/c"), Ui.Feed(91, 9, "Orphan", "http://127.0.0.1/d"));
			Main main = Ui.Start();
			// Feeds appear under their category in saved order. Orphan, whose category 9 does not
			// exist, gets no button.
			Assert.Equal("News:[Daily][Weekly]Tech:[Code]", Ui.Bar(main));
			main.Close();
		}

		[Fact]
		public void AddCategoryRefusesBlankNameThenAddsAndKeepsIt()
		{
			Ui.Subscriptions(Ui.Channel(1, "News"));
			Main main = Ui.Start();
			StringBuilder refused = null, added = null;
			bool stayedOpen = false;
			Ui.OnNextForm(delegate(Form dialog)
			{
				// A name of three spaces is refused: a message is shown and the dialog stays open.
				Ui.Type(dialog, "textInput1", "   ");
				refused = Ui.Answer(DialogResult.OK);
				Ui.Click(dialog, "button_OK");
				stayedOpen = dialog.Visible;
				Ui.Type(dialog, "textInput1", "Tech");
				added = Ui.Answer(DialogResult.OK);
				// Enter in the box runs the same check as the OK button.
				TextBox box = (TextBox)Ui.Field<Control>(dialog, "textInput1").Controls[0];
				// OnKeyDown is protected, so reflection calls it on the inner TextBox. TextInput
				// then re-raises KeyDown on itself, which reaches the dialog's handler.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
			});
			Ui.Menu(main, "menu_Channel", "新建栏目(&N)...");
			Assert.Equal("栏目名不能为空格或空字符.", refused.ToString());
			Assert.True(stayedOpen);
			Assert.Equal("新的栏目添加成功.", added.ToString());
			// A category with no feeds shows only its header.
			Assert.Equal("News:Tech:", Ui.Bar(main));
			main.Close();
			Assert.Equal("News:Tech:", Ui.Bar(Ui.Start()));
		}

		[Fact]
		public void AddFeedValidatesAddressRefusesEmptyFieldAndAddsToChosenCategory()
		{
			using (FeedServer server = new FeedServer(FeedServer.Items(1)))
			{
				Ui.Subscriptions(Ui.Channel(1, "News"), Ui.Channel(2, "Tech"), Ui.Feed(11, 1, "Daily", server.Url), Ui.Feed(12, 1, "Weekly", server.Url));
				Main main = Ui.Start();
				StringBuilder bad = null, empty = null;
				StringBuilder[] good = new StringBuilder[3];
				Ui.OnNextForm(delegate(Form dialog)
				{
					Ui.Field<ComboBox>(dialog, "comboBox_Channel").SelectedIndex = 1;
					// FreePort returns a port that nothing listens on any more, so this address
					// cannot be reached and validation reports it.
					Ui.Type(dialog, "textInput_Rss", "http://127.0.0.1:" + Ui.FreePort() + "/");
					bad = Ui.Answer(DialogResult.Yes);
					Ui.Click(dialog, "button_ValidUrl");
					Ui.Type(dialog, "textInput_Rss", server.Url);
					// Each response is closed, so validating again does not wait for one of the site's two connections.
					for (int i = 0; i < good.Length; i++)
					{
						good[i] = Ui.Answer(DialogResult.OK);
						Ui.Click(dialog, "button_ValidUrl");
					}
					empty = Ui.Answer(DialogResult.OK);
					// OK is refused while the name is still empty. The dialog stays open and
					// accepts once "Code" is typed.
					Ui.Click(dialog, "button_OK");
					Ui.Type(dialog, "textInput_Name", "Code");
					Ui.Click(dialog, "button_OK");
				});
				Ui.Menu(main, "menu_Channel", "添加频道(&A)...");
				Assert.Equal("该Rss地址可能不是一个有效的RSS地址.", bad.ToString());
				Assert.All(good, answer => Assert.Equal("该RSS地址可用", answer.ToString()));
				Assert.Equal("信息填写不完全，请检查.", empty.ToString());
				Assert.Equal("News:[Daily][Weekly]Tech:[Code]", Ui.Bar(main));
				main.Close();
				main = Ui.Start();
				Assert.Equal("News:[Daily][Weekly]Tech:[Code]", Ui.Bar(main));
				// The third entry in RssList is the new feed, stored with the server's URL.
				Assert.Equal(server.Url, RssSource.GetRssLinkById(((Rss)new RssSource().RssList[2]).RssId));
				// Read in a row from the same site, each feed's page holds its entry.
				foreach (Rss feed in new RssSource().RssList)
				{
					// All three feeds share one server, and the test waits for each page before it
					// clicks the next feed.
					Ui.ClickFeed(main, feed.RssTitle);
					Assert.True(Ui.WaitFor(() => Ui.Page(main, feed.RssId.ToString()) != null));
					Assert.Contains(">Item 1</a>", File.ReadAllText("temp/" + feed.RssId + ".html"));
				}
				main.Close();
			}
		}

		[Fact]
		public void ManagerRenamesThenDeletesCategoryWithItsFeeds()
		{
			Ui.Subscriptions(Ui.Channel(1, "News"), Ui.Channel(2, "Tech"),
				Ui.Feed(11, 1, "Daily", "http://127.0.0.1/a"), Ui.Feed(21, 2, "Code", "http://127.0.0.1/b"));
			Main main = Ui.Start();
			string listed = null;
			Ui.OnNextForm(delegate(Form manager)
			{
				Ui.OnNextForm(delegate(Form rename)
				{
					Ui.Type(rename, "textInput1", " Daily news ");
					Ui.Click(rename, "button_OK");
				});
				// The rename handler is registered first, because the edit button opens the rename
				// dialog modally inside the manager's loop.
				Ui.Click(manager, "button_ChannelEdit");
				ListBox channels = Ui.Field<ListBox>(manager, "listBox_ChannelList");
				// The renamed category moves to the end of the list, shown at once.
				listed = string.Join(",", new object[] { channels.Items[0], channels.Items[1] });
				channels.SelectedIndex = 1;
				// Yes confirms deleting "Daily news", which also removes its feed Daily. Tech and
				// Code remain.
				Ui.Answer(DialogResult.Yes);
				Ui.Click(manager, "button_ChannelDel");
				manager.Close();
			});
			Ui.Menu(main, "menu_Channel", "频道管理(&M)...");
			Assert.Equal("Tech,Daily news", listed);
			Assert.Equal("Tech:[Code]", Ui.Bar(main));
			// A deleted id has no link any more.
			Assert.Null(RssSource.GetRssLinkById(11));
			main.Close();
			Assert.Equal("Tech:[Code]", Ui.Bar(Ui.Start()));
		}

		[Fact]
		public void ManagerButtonsDoNothingWhenTheirListIsEmpty()
		{
			Ui.Subscriptions(Ui.Channel(1, "Empty"));
			Main main = Ui.Start();
			string asked = null;
			Ui.OnNextForm(delegate(Form manager)
			{
				// With no feed in the list, edit opens nothing and delete still asks, naming an
				// empty feed. Deleting the only category empties the category list, so the final
				// edit click finds nothing.
				Ui.Click(manager, "button_Edit");
				StringBuilder answer = Ui.Answer(DialogResult.Yes);
				Ui.Click(manager, "button_RssDel");
				asked = answer.ToString();
				Ui.Answer(DialogResult.Yes);
				Ui.Click(manager, "button_ChannelDel");
				Ui.Click(manager, "button_ChannelEdit");
				manager.Close();
			});
			Ui.Menu(main, "menu_Channel", "频道管理(&M)...");
			Assert.Equal("您确定删除频道''?", asked);
			// The bar is empty because the lone category was deleted.
			Assert.Equal("", Ui.Bar(main));
			main.Close();
		}

		[Fact]
		public void ManagerEditsThenDeletesFeed()
		{
			Ui.Subscriptions(Ui.Channel(1, "News"), Ui.Channel(2, "Tech"),
				Ui.Feed(11, 2, "Daily", "http://127.0.0.1/a"), Ui.Feed(12, 1, "Weekly", "http://127.0.0.1/b"));
			Main main = Ui.Start();
			string shown = null, edited = null, bar = null;
			Ui.OnNextForm(delegate(Form manager)
			{
				Ui.OnNextForm(delegate(Form edit)
				{
					ComboBox channel = Ui.Field<ComboBox>(edit, "comboBox_Channel");
					shown = channel.Text;
					channel.SelectedIndex = 0;
					Ui.Type(edit, "textInput_Rss", "http://127.0.0.1/new");
					Ui.Type(edit, "textInput_Name", "Monthly");
					Ui.Click(edit, "button_OK");
				});
				// Selecting Tech lists its one feed, Daily, which the edit button then opens.
				Ui.Field<ListBox>(manager, "listBox_ChannelList").SelectedIndex = 1;
				Ui.Click(manager, "button_Edit");
				// Read while the manager is still open: the bar already shows Monthly under News,
				// after Weekly, before any delete.
				bar = Ui.Bar(main);
				ListBox feeds = Ui.Field<ListBox>(manager, "listBox_RssList");
				edited = string.Join(",", new object[] { feeds.Items[0], feeds.Items[1] });
				Ui.Answer(DialogResult.Yes);
				// After the edit, the feed list shows News's feeds, Weekly then Monthly, and Yes
				// deletes Weekly.
				Ui.Click(manager, "button_RssDel");
				manager.Close();
			});
			Ui.Menu(main, "menu_Channel", "频道管理(&M)...");
			// The edit opened on Daily's own category, Tech; Daily moved to News as Monthly; then Weekly was deleted.
			Assert.Equal("Tech", shown);
			Assert.Equal("News:[Weekly][Monthly]Tech:", bar);
			Assert.Equal("Weekly,Monthly", edited);
			Assert.Equal("News:[Monthly]Tech:", Ui.Bar(main));
			// The edited feed keeps id 11 and holds the new address.
			Assert.Equal("http://127.0.0.1/new", RssSource.GetRssLinkById(11));
			main.Close();
			Assert.Equal("News:[Monthly]Tech:", Ui.Bar(Ui.Start()));
		}
	}
}
