namespace RSSReader
{
	public delegate void NavigateHandler(string rssIdText);
	public delegate void LoadingHandler(int rssId);
	public delegate void UpdateHandler(int flag);

	/// <summary>
	/// 侧边栏、HtmlBuilder和各对话框通知主窗体的入口，主窗体启动时挂上.
	/// </summary>
	public class NavigateBarEvent
	{
		/// <summary>
		/// 点击侧边栏的频道按钮，参数为RssId的文本
		/// </summary>
		public static NavigateHandler NavigateMethod;
		/// <summary>
		/// HtmlBuilder生成页面后在它自己的线程上调用
		/// </summary>
		public static LoadingHandler LoadingMethod;
		/// <summary>
		/// 订阅改变后保存并刷新侧边栏
		/// </summary>
		public static UpdateHandler NavigateUpdate;
	}
}
