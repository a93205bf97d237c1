using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace RSSReader.Tests
{
	public class ReadFeedTests
	{
		[Fact]
		public void FeedButtonOpensTabWithPageBuiltFromFetchedFeed()
		{
			using (FeedServer server = new FeedServer(FeedServer.Items(12)))
			{
				Ui.Subscriptions(Ui.Channel(1, "News"), Ui.Feed(11, 1, "Daily", server.Url));
				Main main = Ui.Start();
				Ui.ClickFeed(main, "Daily");
				Assert.True(Ui.WaitFor(() => Ui.Page(main, "11") != null));

				string page = File.ReadAllText("temp/11.html");
				// MaxRssNum is 10, so two of the twelve items are left out.
				Assert.Equal(10, Regex.Matches(page, "class=\"title\"").Count);
				Assert.Contains("<a class=\"title\" href=\"http://127.0.0.1/post/1\">Item 1</a>", page);
				Assert.Contains("<div class=\"date\">Day 10</div>", page);
				Assert.DoesNotContain("Item 11", page);
				// Tags removed, entities decoded (then encoded again for the page), cut at 100.
				Assert.Contains("<div class=\"discript\">Body 1 &amp; " + new string('x', 91) + "</div>", page);
				Assert.Contains("href=\"css.bin\"", page);

				TabPage tab = Ui.Field<TabControl>(main, "tabControl").SelectedTab;
				Assert.Equal("Daily", tab.Text);

				// Opened again in this run, the page is shown at once from the same tab.
				Ui.ClickFeed(main, "Daily");
				Application.DoEvents();
				Assert.Equal(1, server.Requests);
				Assert.Single(Ui.Field<TabControl>(main, "tabControl").TabPages);
				main.Close();
			}
		}

		[Fact]
		public void UnreachableFeedOrPageThatIsNoFeedGivesRedMessagePageAndIsTriedAgain()
		{
			string url = "http://127.0.0.1:" + Ui.FreePort() + "/rss.xml";
			using (FeedServer server = new FeedServer("<html><body><p>Not a feed</body></html>"))
			{
				Ui.Subscriptions(Ui.Channel(1, "News"), Ui.Feed(12, 1, "Gone", url), Ui.Feed(13, 1, "Page", server.Url));
				Main main = Ui.Start();
				Ui.ClickFeed(main, "Gone");
				Assert.True(Ui.WaitFor(() => Ui.Page(main, "12") != null));

				string page = File.ReadAllText("temp/12.html");
				Assert.Contains("<font color=#FF0000>", page);
				Assert.Contains("<a href='" + url + "'>" + url + "</a>", page);
				// The failed fetch cleared the mark, so the next click fetches again.
				Assert.False(RssSource.GetUpdateStatuById(12));

				// A page that fails to parse frees its connection too, so a third try still reaches the site.
				for (int i = 1; i <= 3; i++)
				{
					File.Delete("temp/13.html");
					Ui.ClickFeed(main, "Page");
					Assert.True(Ui.WaitFor(() => File.Exists("temp/13.html")));
					Assert.Equal(i, server.Requests);
				}
				Assert.Contains("<font color=#FF0000>", File.ReadAllText("temp/13.html"));
				main.Close();
			}
		}
	}
}
