/*
 * Fills a DotNetBar SideBar with one panel per channel, each holding one button per feed in that
 * channel. Channels and feeds come from RssSource's shared static lists, and feeds are matched to
 * a channel by comparing Rss.RssChannel with RssChannel.ChannelId. Each button's Name carries its
 * feed id as text. The click handler passes that name to NavigateBarEvent.NavigateMethod. Update
 * and AddChannel have empty bodies.
 */
using System;
using System.Collections;
using System.Drawing;

namespace RSSReader
{
	/// <summary>
	/// ItemBar 的摘要说明。
	/// </summary>
	public class ItemBar:IObserver
	{

		/// <summary>
		/// Empty body that meets the IObserver contract. Notifications reaching this object change
		/// nothing.
		/// </summary>
		public void Update()
		{
		}
		public static void AddChannel()
		{
		}
		/// <summary>
		/// Loops over channels and, for each one, over all feeds, so the cost is channels times
		/// feeds. For example, channels with ids 1 and 2 and feeds with RssChannel 2, 1 and 3 give
		/// panel 1 the second feed and panel 2 the first. The feed with 3 gets no button. Panels
		/// are appended to whatever the side bar already holds. The ref parameter is never
		/// reassigned.
		/// </summary>
		public void InitBar(ref DevComponents.DotNetBar.SideBar sideBar)
		{
			// The lists are static, so this new instance reads the same data as every other
			// RssSource and loads nothing of its own.
			RssSource rss=new RssSource();
			ArrayList channelList=rss.ChannelList;
			ArrayList rssList=rss.RssList;
			for(int i=0;i<channelList.Count;i++)
			{
				int channelId=0;

				DevComponents.DotNetBar.SideBarPanelItem item1 = GetPanelItem();
				item1.Text = ((RssChannel)channelList[i]).ChannelName;
				channelId=((RssChannel)channelList[i]).ChannelId;
				// Panels appear in the order the channels are stored.
				sideBar.Panels.Add(item1);
				for(int j=0;j<rssList.Count;j++)
				{
					if(((Rss)rssList[j]).RssChannel!=channelId)
						continue;
					DevComponents.DotNetBar.ButtonItem item1_1 = GetButtonItem();
					item1_1.Text = ((Rss)rssList[j]).RssTitle ;
					item1_1.Image = Resource1.rss;
					item1.SubItems.Add(item1_1);
					
					// The feed id is stored as a decimal string in Name, and buttonItem_Click
					// reads it back from there.
					item1_1.Name=((Rss)rssList[j]).RssId.ToString();
					item1_1.Click += new System.EventHandler(this.buttonItem_Click);
					// DotNetBar renders the tooltip text as markup, and the font tag sets the
					// tooltip's text colour.
					item1_1.Tooltip="<font color='#53535C'>"+item1_1.Text+"</font>";
					
				
				}
			}
		}
		private void buttonItem_Click(object sender,EventArgs e)
		{
			// The cast holds because InitBar attaches this handler only to ButtonItem instances.
			DevComponents.DotNetBar.ButtonItem btn=(DevComponents.DotNetBar.ButtonItem)sender;
			NavigateBarEvent.NavigateMethod(btn.Name);
		}
		private DevComponents.DotNetBar.SideBarPanelItem GetPanelItem()
		{
			DevComponents.DotNetBar.SideBarPanelItem sideBarPanelItem4 = new DevComponents.DotNetBar.SideBarPanelItem();
			// 
			// sideBarPanelItem
			// 
			sideBarPanelItem4.BackgroundStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((System.Byte)(246)), ((System.Byte)(245)), ((System.Byte)(244)));
			sideBarPanelItem4.BackgroundStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((System.Byte)(251)), ((System.Byte)(251)), ((System.Byte)(251)));
			sideBarPanelItem4.BackgroundStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			sideBarPanelItem4.BackgroundStyle.BorderColor.Color = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(102)));
			sideBarPanelItem4.BackgroundStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
			sideBarPanelItem4.HeaderHotStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(217)), ((System.Byte)(211)));
			sideBarPanelItem4.HeaderHotStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((System.Byte)(246)), ((System.Byte)(245)), ((System.Byte)(244)));
			sideBarPanelItem4.HeaderHotStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
			sideBarPanelItem4.HeaderHotStyle.GradientAngle = 90;
			sideBarPanelItem4.HeaderSideHotStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(217)), ((System.Byte)(211)));
			sideBarPanelItem4.HeaderSideHotStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((System.Byte)(246)), ((System.Byte)(245)), ((System.Byte)(244)));
			sideBarPanelItem4.HeaderSideHotStyle.GradientAngle = 90;
			sideBarPanelItem4.HeaderSideStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((System.Byte)(246)), ((System.Byte)(245)), ((System.Byte)(244)));
			sideBarPanelItem4.HeaderSideStyle.BackColor2.Color = System.Drawing.SystemColors.Control;
			sideBarPanelItem4.HeaderSideStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			sideBarPanelItem4.HeaderSideStyle.BorderColor.Color = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(102)));
			sideBarPanelItem4.HeaderSideStyle.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
			sideBarPanelItem4.HeaderSideStyle.GradientAngle = 90;
			sideBarPanelItem4.HeaderStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((System.Byte)(246)), ((System.Byte)(245)), ((System.Byte)(244)));
			sideBarPanelItem4.HeaderStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(217)), ((System.Byte)(211)));
			sideBarPanelItem4.HeaderStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			sideBarPanelItem4.HeaderStyle.BorderColor.Color = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(102)));
			sideBarPanelItem4.HeaderStyle.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			sideBarPanelItem4.HeaderStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			sideBarPanelItem4.HeaderStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
			sideBarPanelItem4.HeaderStyle.GradientAngle = 90;
			// The name is built from the current time to the second, so panels created within the
			// same second get identical names.
			sideBarPanelItem4.Name = "sideBarPanelItem"+DateTime.Now.ToLongTimeString();
			return sideBarPanelItem4;
		}
		private DevComponents.DotNetBar.ButtonItem GetButtonItem()
		{
			DevComponents.DotNetBar.ButtonItem buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
			// 
			// buttonItem3
			// 
			buttonItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			// Buttons are drawn with image and text, and any popup opens to the left.
			buttonItem3.PopupSide = DevComponents.DotNetBar.ePopupSide.Left;
			return buttonItem3;
		}	
	}
}
