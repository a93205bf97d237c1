/*
 * Stores channels and feeds in memory, in static ArrayLists, so all RssSource instances and all
 * static methods share one data set. The instance properties expose those lists. The XmlInclude
 * attributes let XmlSerializer handle RssChannel and Rss elements inside the untyped lists. Every
 * lookup is a linear scan by id. A missing id yields -1, null or false, and changes to a missing
 * id do nothing, except ModifyChannel, which still appends.
 */
using System;
using System.Collections;

namespace RSSReader
{
	[Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(RssChannel))]
	[System.Xml.Serialization.XmlInclude(typeof(Rss))]
	public class RssSource
	{
		/// <summary>
		/// Static, so every instance and static method reads and writes this one list.
		/// </summary>
		private static ArrayList _ChannelList=new ArrayList();
		private static ArrayList _RssList=new ArrayList();
		private static ArrayList _FavoriteList=new ArrayList();
		public RssSource()
		{
		}
		public ArrayList ChannelList
		{
			get{return _ChannelList;}
			// Assigning replaces the shared list for every instance and every static method at
			// once.
			set{_ChannelList=value;}
		}
		public int ChannelCount
		{
			get{return _ChannelList.Count;}
		}
		
		public ArrayList RssList
		{
			get{return _RssList;}
			set{_RssList=value;}
		}
		public int RssCount
		{
			get{return _RssList.Count;}
		}
		/// <summary>
		/// Returns a new list with each channel carrying that id. It is empty when none match.
		/// </summary>
		public static ArrayList GetChannelList(int channelId)
		{
			ArrayList tempChannelList=new ArrayList();
			for(int i=0;i<_ChannelList.Count;i++)
				if(((RssChannel)_ChannelList[i]).ChannelId==channelId)
					tempChannelList.Add(_ChannelList[i]);
			return tempChannelList;
		}
		/// <summary>
		/// Removes the first channel with this id, then every feed under it. The reverse loop keeps
		/// RemoveAt from skipping entries. With feeds A and B both in the channel, a forward loop
		/// removes A, B shifts into index 0, the loop ends at index 1 and B stays behind.
		/// </summary>
		public static void DeleteChannel(int channelId)
		{
			for(int i=0;i<_ChannelList.Count;i++)
				if(((RssChannel)_ChannelList[i]).ChannelId==channelId)
				{
					_ChannelList.RemoveAt(i);
					break;
				}
			for(int i=_RssList.Count-1;i>=0;i--)
				if(((Rss)_RssList[i]).RssChannel==channelId)
					_RssList.RemoveAt(i);
		}
		public static void AddChannel(RssChannel channel)
		{
			_ChannelList.Add(channel);
		}
		/// <summary>
		/// Removes the old entry and appends the new one, so an edited channel moves to the end of
		/// the list and ChannelManager lists it last. If no channel matched, the new one is still
		/// appended.
		/// </summary>
		public static void ModifyChannel(int channelId,RssChannel channel)
		{
			for(int i=0;i<_ChannelList.Count;i++)
			{
				if(((RssChannel)_ChannelList[i]).ChannelId==channelId)
				{
					_ChannelList.RemoveAt(i);
					break;
				}
			}
			// Writes the id onto the caller's object, so the replacement keeps the old id whatever
			// it carried before.
			channel.ChannelId=channelId;
			_ChannelList.Add(channel);
			
		}
		public static void AddRss(Rss rss)
		{
			_RssList.Add(rss);
		}
		public static void DeleteRss(int rssId)
		{
			for(int i=0;i<_RssList.Count;i++)
			{
				if(((Rss)_RssList[i]).RssId==rssId)
				{
					_RssList.RemoveAt(i);
					return;
				}
			}
		}
		/// <summary>
		/// Replaces the feed with the same RssId and moves it to the end of the list. When no feed
		/// has that id, nothing is added.
		/// </summary>
		public static void ModifyRss(Rss rss)
		{
			for(int i=0;i<_RssList.Count;i++)
			{
				if(((Rss)_RssList[i]).RssId==rss.RssId)
				{
					_RssList.RemoveAt(i);
					_RssList.Add(rss);
					return;
				}
			}
		}
		/// <summary>
		/// Returns the live list, not a copy, so callers see later changes and any changes they
		/// make go into the store.
		/// </summary>
		public static ArrayList GetAllChannelList()
		{
			return _ChannelList;
		}
		/// <summary>
		/// Uses string.Equals, so the comparison is exact and case-sensitive. The first match wins.
		/// </summary>
		public static int GetChannelIdByName(string channelName)
		{
			for(int i=0;i<_ChannelList.Count;i++)
			{
				if(((RssChannel)_ChannelList[i]).ChannelName.Equals(channelName))
				{
					return ((RssChannel)_ChannelList[i]).ChannelId;
				}
			}
			return -1;
		}
		public static string GetRssLinkById(int rssId)
		{
			for(int i=0;i<_RssList.Count;i++)
			{
				if(((Rss)_RssList[i]).RssId==rssId)
				{
					return ((Rss)_RssList[i]).RssLink;
				}
			}
			// Null signals that no feed has this id.
			return null;
		}
		public static string GetRssTitleById(int rssId)
		{
			for(int i=0;i<_RssList.Count;i++)
			{
				if(((Rss)_RssList[i]).RssId==rssId)
				{
					return ((Rss)_RssList[i]).RssTitle;
				}
			}
			return null;
		}
		public static ArrayList GetRssListByChannelId(int channelId)
		{
			ArrayList tempRssList=new ArrayList();
			for(int i=0;i<_RssList.Count;i++)
			{
				if(((Rss)_RssList[i]).RssChannel==channelId)
					tempRssList.Add(_RssList[i]);
			}
			return tempRssList;
		}
		/// <summary>
		/// Sets the flag only on the first feed with this id.
		/// </summary>
		public static void SetUpdateStatu(int id,bool statu)
		{
			for(int i=0;i<_RssList.Count;i++)
			{
				if(((Rss)_RssList[i]).RssId==id)
				{
					((Rss)_RssList[i]).IsUpdate=statu;
					return;
				}
			}
		}
		public static void SetAllStatu()
		{
			for(int i=0;i<_RssList.Count;i++)
			{
				((Rss)_RssList[i]).IsUpdate=false;
			}
		}
		public static bool GetUpdateStatuById(int id)
		{
			for(int i=0;i<_RssList.Count;i++)
			{
				if(((Rss)_RssList[i]).RssId==id)
				{
					return ((Rss)_RssList[i]).IsUpdate;
				}
			}
			// An unknown id reads as not updated.
			return false;
		}
	}
}
