using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RSSReader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RSSReader.Tests
{
	/// <summary>
	/// Drives the program as a user does: the main window, its menus and the dialogs they open,
	/// with Rss.xml and temp\ in the test's own output folder.
	/// </summary>
	static class Ui
	{
		public static RssChannel Channel(int id, string name)
		{
			RssChannel channel = new RssChannel();
			channel.ChannelId = id;
			channel.ChannelName = name;
			return channel;
		}

		public static Rss Feed(int id, int channel, string title, string link)
		{
			Rss rss = new Rss();
			rss.RssId = id;
			rss.RssChannel = channel;
			rss.RssTitle = title;
			rss.RssLink = link;
			return rss;
		}

		/// <summary>Writes Rss.xml through the program's own lists, empties temp\ and sets manual update.</summary>
		public static void Subscriptions(params object[] items)
		{
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			RssSource.GetAllChannelList().Clear();
			new RssSource().RssList.Clear();
			foreach (object item in items)
				if (item is RssChannel) RssSource.AddChannel((RssChannel)item); else RssSource.AddRss((Rss)item);
			XmlAccess.SaveRss(new RssSource());
			if (Directory.Exists("temp")) Directory.Delete("temp", true);
			Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			config.AppSettings.Settings["AutoUpdate"].Value = "False";
			config.Save();
		}

		public static Main Start()
		{
			Main main = new Main();
			main.Show();
			Application.DoEvents();
			return main;
		}

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		public static void Menu(Main main, string menu, string item)
		{
			foreach (ToolStripItem entry in Field<ToolStripMenuItem>(main, menu).DropDownItems)
				if (entry.Text == item) { entry.PerformClick(); return; }
			throw new ArgumentException(item);
		}

		public static void Click(Form form, string button)
		{
			Field<Button>(form, button).PerformClick();
		}

		/// <summary>Types into a TextInput the way a user does: into its box, after focusing it.</summary>
		public static void Type(Form form, string input, string text)
		{
			TextBox box = (TextBox)Field<Control>(form, input).Controls[0];
			box.Focus();
			Application.DoEvents();
			box.Text = text;
		}

		/// <summary>
		/// Runs act on the next form that opens, from inside its modal loop. If none opens within
		/// ten seconds, the newest form is closed so that the test fails instead of hanging.
		/// </summary>
		public static void OnNextForm(Action<Form> act)
		{
			int before = Application.OpenForms.Count;
			DateTime limit = DateTime.Now.AddSeconds(10);
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				int count = Application.OpenForms.Count;
				if (count > before && Application.OpenForms[count - 1].Visible)
				{
					timer.Stop();
					act(Application.OpenForms[count - 1]);
				}
				else if (DateTime.Now > limit)
				{
					timer.Stop();
					if (count > 1) Application.OpenForms[count - 1].Close();
				}
			};
			timer.Start();
		}

		/// <summary>Answers the next message box and hands back its text through the returned holder.</summary>
		public static StringBuilder Answer(DialogResult result)
		{
			StringBuilder text = new StringBuilder();
			OnNextForm(delegate(Form box)
			{
				text.Append(Field<string>(box, "msgbox_text"));
				box.DialogResult = result;
			});
			return text;
		}

		public static bool WaitFor(Func<bool> done)
		{
			DateTime limit = DateTime.Now.AddSeconds(10);
			while (!done() && DateTime.Now < limit)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return done();
		}

		/// <summary>The texts that the side bar shows, headers and buttons, in order.</summary>
		public static string Bar(Main main)
		{
			StringBuilder texts = new StringBuilder();
			foreach (Control control in Field<Control>(main, "sideBar").Controls)
				texts.Append(control is Button ? "[" + control.Text + "]" : control.Text + ":");
			return texts.ToString();
		}

		public static void ClickFeed(Main main, string title)
		{
			foreach (Control control in Field<Control>(main, "sideBar").Controls)
				if (control is Button && control.Text == title) { ((Button)control).PerformClick(); return; }
			throw new ArgumentException(title);
		}

		public static WebBrowser Page(Main main, string key)
		{
			TabPage page = Field<TabControl>(main, "tabControl").TabPages[key];
			return page == null ? null : (WebBrowser)page.Controls[0].Controls[0];
		}

		public static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}

	/// <summary>Serves one RSS document on 127.0.0.1 and counts the requests for it.</summary>
	class FeedServer : IDisposable
	{
		private HttpListener listener = new HttpListener();
		public string Url;
		public int Requests;

		public FeedServer(string xml)
		{
			Url = "http://127.0.0.1:" + Ui.FreePort() + "/";
			listener.Prefixes.Add(Url);
			listener.Start();
			new Thread(delegate()
			{
				try
				{
					while (true)
					{
						HttpListenerContext context = listener.GetContext();
						Interlocked.Increment(ref Requests);
						byte[] body = Encoding.UTF8.GetBytes(xml);
						context.Response.ContentType = "text/xml";
						// Sent with its length, as most servers do: Mono then frees the connection only when the response is closed.
						context.Response.ContentLength64 = body.Length;
						context.Response.OutputStream.Write(body, 0, body.Length);
						context.Response.Close();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
		}

		public static string Items(int count)
		{
			StringBuilder items = new StringBuilder();
			for (int i = 1; i <= count; i++)
				items.Append("<item><title>Item " + i + "</title><link>http://127.0.0.1/post/" + i + "</link>"
					+ "<description>&lt;p&gt;Body &lt;b&gt;" + i + "&lt;/b&gt; &amp;amp; " + new string('x', 120) + "&lt;/p&gt;</description>"
					+ "<pubDate>Day " + i + "</pubDate></item>");
			return "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>T</title>" + items + "</channel></rss>";
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
