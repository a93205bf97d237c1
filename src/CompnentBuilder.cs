/*
 * Builds and returns a new DotNetBar TabControlPanel on every call, styled to fill its parent. It
 * has one pixel of padding, a gradient background and a single-line border on the left, right and
 * bottom sides. The caller owns the returned panel and has to add it to a tab control itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RSSReader
{
	/// <summary>
	/// UI 的摘要说明。
	/// </summary>
	class CompnentBuilder
	{
		public static DevComponents.DotNetBar.TabControlPanel GetPanel()
		{
			DevComponents.DotNetBar.TabControlPanel tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
			 
			//
			// tabControlPanel1
			// 
			tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			// Location and Size are only starting values. Dock Fill resizes the panel to its
			// parent once it is added.
			tabControlPanel1.Location = new System.Drawing.Point(0, 26);
			tabControlPanel1.Name = "tabControlPanel1";
			tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
			tabControlPanel1.Size = new System.Drawing.Size(300, 236);
			tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((System.Byte)(246)), ((System.Byte)(245)), ((System.Byte)(244)));
			tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
			// The flags combine, so the border is drawn on three sides and the top edge is left
			// open.
			tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			tabControlPanel1.Style.GradientAngle = 90;

			return tabControlPanel1;
		}
	}
}
