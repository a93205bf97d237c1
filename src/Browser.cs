/*
 * Declares a Browser type that implements IObserver and has an empty constructor.
 */
using System;
using System.Windows.Forms;

namespace RSSReader
{
	/// <summary>
	/// Summary description for Browser.
	/// </summary>
	public class Browser : IObserver 
	{
		#region IObserver 成员
		public void Update()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion
		public Browser()
		{
		}
	}
}
