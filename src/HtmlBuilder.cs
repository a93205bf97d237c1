/*
 * Turns one stored RSS feed into a local HTML page. It downloads the feed at the link stored for
 * rssId, parses up to maxNum items, fills the cell and page templates from the style folder and
 * writes temp\<id>.html. The steps run as LoadHtmlTemplate, GetRss, BuildeHtml, since BuildeHtml
 * reads the templates and the rssList that GetRss fills. The one-argument constructor works on the
 * calling thread; the other works on a background thread and can then call
 * NavigateBarEvent.LoadingMethod(rssId).
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Security.Permissions;
using MultiPageWebBrowser;
using DevComponents.DotNetBar;
using System.Threading;
using System.Net;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace RSSReader
{
	public class HtmlBuilder
	{
		private ArrayList rssList = new ArrayList();		
		private string _styleString;
		private string _cellString;                       
		private string _htmlString;
		private string _rssUrl;
		private int rssId;
		/// <summary>
		/// Read at construction; int.Parse throws if the MaxRssNum setting is missing or not a
		/// number, so no builder is created.
		/// </summary>
		int maxNum = int.Parse(ConfigurationSettings.AppSettings["MaxRssNum"]);
		private Thread BuildThread;
	    bool CanNavigate=true;
		public HtmlBuilder(int htmlId,bool navaigete)
		{
			this.CanNavigate=navaigete;
			rssId=htmlId;
			BuildThread=new Thread(new ThreadStart(this.HtmlThreadMethod));
			// A background thread does not keep the process alive after the foreground threads
			// end.
			BuildThread.IsBackground=true;
			BuildThread.Start();
		}

		public HtmlBuilder(int htmlId)
		{
			rssId=htmlId;
			LoadHtmlTemplate("template.bin","cell.bin","");
			this.GetRss(RssSource.GetRssLinkById(rssId));
			this.BuildeHtml();
		}
		private void HtmlThreadMethod()
		{			
			LoadHtmlTemplate("template.bin","cell.bin","");
			this.GetRss(RssSource.GetRssLinkById(rssId));
			this.BuildeHtml();
		    // The notification comes only after SaveHtml has returned.
		    if(CanNavigate){
NavigateBarEvent.LoadingMethod(rssId);}
			this.BuildThread.Abort();
		}
		/// <summary>
		/// 加载模板文件
		/// </summary>
		/// <param name="htmlFile"></param>
		private void LoadHtmlTemplate(string htmlFile,string cellFile,string styleFile)
		{  
					//加载模板文件
			_styleString=ReadFile("style\\"+styleFile);
			// Paths are relative to the working directory; an unreadable file becomes an empty
			// string through ReadFile, so the page then has no markup.
			_htmlString=ReadFile("style\\"+htmlFile);
			_cellString=ReadFile("style\\"+cellFile);					
		}	

		/// <summary>
		/// 根据所给的 RSS列表生成HTML文件
		/// </summary>
		private void BuildeHtml()
		{
			//处理资讯列表
			//创建类		
			Rss rssEntity=new Rss();			
			int i = 0;
			string cell=_cellString;
			string html=_htmlString;
			string cells=""; 
			for(i=0;i<rssList.Count;i++)
			{   
				
				rssEntity =(Rss)rssList[i];	
				// Each item starts from a fresh copy of the cell template and gets its four
				// placeholders replaced with HTML-encoded values; three items give three filled
				// cells joined in order.
				cell=_cellString;
				cell=cell.Replace("[$Link$]",WebUtility.HtmlEncode(rssEntity.RssLink));
				cell=cell.Replace("[$Title$]",WebUtility.HtmlEncode(rssEntity.RssTitle));
				cell=cell.Replace("[$Date$]",WebUtility.HtmlEncode(rssEntity.BuildDate));
				cell=cell.Replace("[$Discript$]",WebUtility.HtmlEncode(rssEntity.Description));
				cells+=cell;												
			}
			//如果列表为空
			if(rssList.Count==0)
			{   
				// No items, from a failed fetch or an empty feed, produces a red message with the
				// encoded feed address as its link.
				string url=WebUtility.HtmlEncode(RssSource.GetRssLinkById(rssId));
				cells="<font color=#FF0000>"+"该页无法显示，可能是您处于脱机状态或该RSS地址失效:<br>"+"<a href='"+url+"'>"+url+"</a></font>";
			}     
			html=html.Replace("[$Content$]",cells);
			SaveHtml(html);
		}
		/// <summary>
		/// 保存HTML到文件
		/// </summary>
		/// <param name="html"></param>
		private void SaveHtml(string html)
		{
			try
			{
				// For rssId 7 this writes temp\7.html; write errors are swallowed.
				StreamWriter sw=new StreamWriter("temp\\"+rssId.ToString()+".html");
				sw.Write(html);
				sw.Close();
			}
			catch
			{}
		}
    		
		/// <summary>
		/// 根据文件名读取文件内容
		/// </summary>
		/// <param name="fileName">文件名</param>
		/// <returns>返回相应内容字符串</returns>
		private string ReadFile(string fileName)
		{
			string conStr=null;
			try
			{
				StreamReader file=new StreamReader(fileName,Encoding.Default);
				conStr=file.ReadToEnd();
				file.Close();
			}
			catch
			{
				conStr="";
			}
			return conStr;
		}
		
		/// <summary>
		/// 分析RSS 假定我们只判断title，link，discription，pubDate四项是否存在,并设定maxNum为显示RSS的最大数
		/// </summary>
		/// <param name="rssUrl">Rss地址</param>		
		private void GetRss(string rssUrl)
		{  
			      
			string t_title="";
			string t_link="";
			string t_des="";
			string t_date="";
			try
			{
				//创建网络请求
				WebRequest rssRequest=WebRequest.Create(rssUrl);
				//获取回应结果
				WebResponse rssResponse=rssRequest.GetResponse();
				Stream stream=rssResponse.GetResponseStream();
				XmlDocument xml=new XmlDocument();
				// A null resolver keeps the parser from fetching external DTDs or entities named
				// in the feed.
				xml.XmlResolver=null;
				try{xml.Load(stream);}
				finally{rssResponse.Close();}
				//分析RSS                
				XmlNodeList item=xml.SelectNodes("rss/channel/item");
				XmlNode node;                
				Rss rssEntity;
				for(int i=0;i<item.Count;i++)
				{
					node=item.Item(i).SelectSingleNode("title");
					if(node!=null)
					{
						t_title=node.InnerText; //得到title
					} 
					else 
					{
						t_title="";
					}
					node=item.Item(i).SelectSingleNode("link");
					if(node!=null)
					{
						t_link=node.InnerText; //得到link
					}
					else 
					{
						t_link="";
					}					
					node=item.Item(i).SelectSingleNode("description");
					if(node!=null)
					{
					// The description is stripped of HTML and cut to 100 characters, so a
					// 250-character text keeps its first 100.
					t_des=ClearHtmlCode.NoHTML(node.InnerText).Length>100? ClearHtmlCode.NoHTML(node.InnerText).Substring(0,100) : ClearHtmlCode.NoHTML(node.InnerText);					
					} 
					else 
					{
						t_des="";
					}
					node=item.Item(i).SelectSingleNode("pubDate");
					if(node!=null)
					{
						t_date=node.InnerText; //得到pubDate
					}
					else 
					{
						t_date="";
					}
					
					//创建实体并加入列表
					rssEntity=new Rss();
					rssEntity.BuildDate=t_date;
					rssEntity.Description=t_des;
					rssEntity.RssLink=t_link;
					rssEntity.RssTitle=t_title;
					rssList.Add(rssEntity);
					// Stops after index maxNum-1, so at most maxNum items are kept; with maxNum
					// 10, that is items 0 to 9. A maxNum of 0 or less still keeps the first item.
					if(i>=maxNum-1)
					{
						break;
					}		
				}
			}
			catch
			{
				// Any failure marks the feed as not updated, and items added before it stay in
				// rssList.
				RssSource.SetUpdateStatu(rssId,false);
			}													 			
		}	
	
	}
}
