/*
 * Static helpers build an RssChannel or Rss entity from plain values and hand it to RssSource for
 * storage.
 */
using System;

namespace RSSReader
{
	/// <summary>
	/// Summary description for MenuBar.
	/// </summary>
	public class MenuBar : IObserver
	{
		#region IObserver 成员
		public void Update()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion

		/// <summary>
		/// 添加一个频道
		/// </summary>
		public static void AddChannel(string channelTitle)
		{
			RssChannel channel=new RssChannel();
			// Each new channel gets a fresh id from Common.GetIndentity.
			channel.ChannelId=Common.GetIndentity();
			channel.ChannelName=channelTitle;
			RssSource.AddChannel(channel);
		}		
		/// <summary>
		/// 根据url和频道添加一个RSS
		/// </summary>
		/// <param name="rssLink"></param>
		/// <param name="rssChannel"></param>
		public static void AddRss(string rssTitle,int rssChannel,string rssLink)
		{
			// Unlike AddChannel.InsertRss, no RssId is assigned here; only title, link and channel
			// are set.
			Rss rssEntity=new Rss();
			rssEntity.RssTitle=rssTitle;
			rssEntity.RssLink=rssLink;
			rssEntity.RssChannel=rssChannel;
			RssSource.AddRss(rssEntity);
		}
		public MenuBar()
		{
		}
	}
}
