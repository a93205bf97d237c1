// Stand-in for DevComponents.DotNetBar, a commercial control library that no package registry
// serves. It holds only the members that RSSReader uses, written from those callers: ButtonX is a
// plain Windows Forms button, TabControlPanel a panel, and SideBar shows a header for each panel
// with a button for each of its items. Properties that only paint are kept as set.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public enum eDotNetBarStyle { Office2000, Office2003 }
	public enum eButtonColor { OrangeWithBackground }
	public enum eBorderType { None, SingleLine }
	[Flags]
	public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8 }
	public enum eButtonStyle { Default, ImageAndText }
	public enum ePopupSide { Default, Left }

	public class ColorValue
	{
		public Color Color;
	}

	public class ItemStyle
	{
		public ColorValue BackColor1 = new ColorValue();
		public ColorValue BackColor2 = new ColorValue();
		public ColorValue BorderColor = new ColorValue();
		public ColorValue ForeColor = new ColorValue();
		public eBorderType Border;
		public eBorderSide BorderSide;
		public int GradientAngle;
		public Font Font;
	}

	public class ColorScheme
	{
		public int DockSiteBackColorGradientAngle;
	}

	public class ButtonX : Button
	{
		public eDotNetBarStyle Style;
		public ColorScheme ColorScheme = new ColorScheme();
		public eButtonColor ColorTable;
		public bool AutoExpandOnClick;
		public Image HoverImage;
		public string Tooltip;
	}

	public class TabControlPanel : Panel
	{
		public ItemStyle Style = new ItemStyle();
	}

	/// <summary>
	/// A list that tells its owner when an item is added or the list is cleared.
	/// </summary>
	public class ItemList<T> : Collection<T>
	{
		internal MethodInvoker Changed;

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			if (Changed != null) Changed();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			if (Changed != null) Changed();
		}
	}

	public class ButtonItem
	{
		public string Text;
		public string Name;
		public Image Image;
		public string Tooltip;
		public eButtonStyle ButtonStyle;
		public ePopupSide PopupSide;
		public event EventHandler Click;

		internal void RaiseClick()
		{
			if (Click != null) Click(this, EventArgs.Empty);
		}
	}

	public class SideBarPanelItem
	{
		public string Text;
		public string Name;
		public ItemList<ButtonItem> SubItems = new ItemList<ButtonItem>();
		public ItemStyle BackgroundStyle = new ItemStyle();
		public ItemStyle HeaderHotStyle = new ItemStyle();
		public ItemStyle HeaderSideHotStyle = new ItemStyle();
		public ItemStyle HeaderSideStyle = new ItemStyle();
		public ItemStyle HeaderStyle = new ItemStyle();
	}

	/// <summary>
	/// Shows each panel's Text as a header and a button for each of its items; a click on a button
	/// raises that item's Click with the item as sender.
	/// </summary>
	public class SideBar : FlowLayoutPanel
	{
		public ItemList<SideBarPanelItem> Panels = new ItemList<SideBarPanelItem>();

		public SideBar()
		{
			FlowDirection = FlowDirection.TopDown;
			WrapContents = false;
			AutoScroll = true;
			Panels.Changed = new MethodInvoker(Rebuild);
		}

		private void Rebuild()
		{
			SuspendLayout();
			while (Controls.Count > 0)
				Controls[0].Dispose();
			int width = ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 6;
			foreach (SideBarPanelItem panel in Panels)
			{
				panel.SubItems.Changed = new MethodInvoker(Rebuild);
				Label header = new Label();
				header.Text = panel.Text;
				header.Font = panel.HeaderStyle.Font != null ? panel.HeaderStyle.Font : Font;
				header.Width = width;
				Controls.Add(header);
				foreach (ButtonItem item in panel.SubItems)
				{
					ButtonItem clicked = item;
					Button button = new Button();
					button.Text = item.Text;
					button.Image = item.Image;
					button.TextImageRelation = TextImageRelation.ImageBeforeText;
					button.TextAlign = ContentAlignment.MiddleLeft;
					button.Width = width;
					button.Click += delegate { clicked.RaiseClick(); };
					Controls.Add(button);
				}
			}
			ResumeLayout();
		}
	}
}
