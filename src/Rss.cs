using System;

namespace RSSReader
{
    /// <summary>
    /// Rss数据类
    /// </summary>
    [Serializable]
    public class Rss
    {
        private string _RssTitle;
        public string RssTitle
        {
            get { return _RssTitle; }
            set { _RssTitle = value; }
        }
        private string _RssLink;
        public string RssLink
        {
            get { return _RssLink; }
            set { _RssLink = value; }
        }
        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private string _BuildDate;
        public string BuildDate
        {
            get { return _BuildDate; }
            set { _BuildDate = value; }
        }
        private string _CopyRight;
        public string CopyRight
        {
            get { return _CopyRight; }
            set { _CopyRight = value; }
        }
        private int _RssId;
        public int RssId
        {
            get { return _RssId; }
            set { _RssId = value; }
        }
        /// <summary>
        /// Holds the owning channel's ChannelId, not a channel object. RssSource and ItemBar
        /// compare it against ChannelId to group feeds.
        /// </summary>
        private int _RssChannel;
        public int RssChannel
        {
            get { return _RssChannel; }
            set { _RssChannel = value; }
        }
        /// <summary>
        /// RssSource.SetUpdateStatu sets this flag for a single id, and SetAllStatu clears it on
        /// every feed.
        /// </summary>
        private bool _IsUpdate;
        public bool IsUpdate
        {
            get { return _IsUpdate; }
            set { _IsUpdate = value; }
        }
    }
}
