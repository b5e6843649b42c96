/*
 * A DropDownList that renders its Items as a row of tabs in an HTML table instead of a select
 * element. Each tab that is not selected gets an onclick that posts back with its index.
 * RaisePostBackEvent turns that index into SelectedIndex and raises PageSelectedChanged. The
 * selected tab has no bottom border and uses the selected style. A second row, styled like the
 * selected tab, draws the top of the content panel under the tabs. Border, style and alignment
 * settings are kept in plain fields, so they are not stored in ViewState.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Drawing.Design;
namespace WebControlForCalderia
{
	/// <summary>
	/// ProductWebTabControl 的摘要说明
	/// </summary>
	[DefaultEvent("PageSelectedChanged")]
	[DefaultProperty("Items")]
	[ToolboxData("<{0}:WebTab runat=server></{0}:WebTab>")]
	[Description("多页控件")]
	public class WebTab : System.Web.UI.WebControls.DropDownList,IPostBackEventHandler
	{
		/// <summary>
		/// Backing fields for the style properties below; an empty string or Color.Empty means not
		/// set, and Render skips the matching attribute or falls back to a default.
		/// </summary>
		private string _SelectedCssClass="";
		private System.Drawing.Color _SelectedBgColor = System.Drawing.Color.Empty;
		private string _ItemCssClass="";
		private string _HoverItemCssClass="";
		private BorderStyle _BorderStyle=BorderStyle.Solid;
		private Unit  _BorderWidth=Unit.Pixel(1);
		private System.Drawing.Color _BorderColor=System.Drawing.Color.Empty;

		/// <summary>
		///     发生指数变化时引发的事件的事件数据。
		/// </summary>
		public sealed class SelectedIndexChangeEventArgs : System.EventArgs
		{
			/// <summary>
			/// The tab index that was clicked, as parsed from the postback argument.
			/// </summary>
			private readonly int _selectedIndex;

			public SelectedIndexChangeEventArgs(int selectedIndex)
			{
				_selectedIndex = selectedIndex;
			}

			/// <summary>
			///     获取表中选定的索引， SelectedIndex 或网格控件。
			/// </summary>
			public int SelectedIndex
			{
				get { return _selectedIndex; }
			}
		}

		/// <summary>
		///     指数变化事件的事件处理程序对于 DropDownList 类。
		/// </summary>
		public delegate void PageSelectedChangedHandler(object sender, SelectedIndexChangeEventArgs e);
		/// <summary>
		/// 当前选定页改变时发生事件
		/// </summary>
		[Description("当前选定页改变时发生事件")]
		public event PageSelectedChangedHandler PageSelectedChanged;
		/// <summary>
		/// 引发PageSelectedChanged事件调用
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnIndexChanged(SelectedIndexChangeEventArgs e)
		{
			// Raised only when there is at least one subscriber.
			if (PageSelectedChanged != null)
				PageSelectedChanged(this, e);
		}
		/// <summary>
		/// 实现IPostBackEventHandler 接口
		/// </summary>
		/// <param name="eventArgument"></param>
		public void RaisePostBackEvent(string eventArgument) 
		{
			// The argument is the index string that Render passed to GetPostBackClientEvent, so
			// "2" selects the third item.
			int index = Convert.ToInt32(eventArgument);
			SelectedIndex = index;
			this.OnIndexChanged(new SelectedIndexChangeEventArgs(index));
		}
		/// <summary>
		/// 隐藏 DropDownList 默认的字体
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public override FontInfo Font {
			// Hidden from the designer; Render never writes any font settings.
			get { return base.Font;}
		} 
		/// <summary>
		/// 隐藏 DropDownList 默认的BackColor
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public override System.Drawing.Color BackColor {
			// Hidden from the designer and not used by Render; the colours come from the Selected
			// and Border properties.
			get { return base.BackColor;}
			set { base.BackColor=value;}
		}
		/// <summary>
		/// 隐藏 DropDownList 默认的ForeColor
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public override System.Drawing.Color ForeColor {
			get { return base.ForeColor;}
			set { base.ForeColor=value;}
		}

		/// <summary>
		/// 总是有 post-back 
		/// </summary>
		[	ReadOnly(true),
		Browsable(true)
		]
		public override bool AutoPostBack {
			// Always true and has no setter, so it cannot be turned off.
			get { return true;}
		}
		[Category("Appearance"),
		DefaultValue(""),
		Bindable(true),
		Browsable(true),
		Description("当前页的样式")]
		public string SelectedCssClass
		{
			get { return _SelectedCssClass;}
			set { _SelectedCssClass=value;}
		}
		[Category("Appearance"),
		DefaultValue(""),
		Bindable(true),
		Browsable(true),
		Description("选中时的背景颜色")]
		public System.Drawing.Color SelectedBgColor 
		{
			get { return _SelectedBgColor;}
			set { _SelectedBgColor=value;}
		}
		[Category("Appearance"),
		DefaultValue(""),
		Bindable(true),
		Browsable(true),
		Description("普通 Item 的样式")]
		public string ItemCssClass
		{
			get { return _ItemCssClass;}
			set { _ItemCssClass=value;}
		}
		[Category("Appearance"),
		DefaultValue(""),
		Bindable(true),
		Browsable(true),
		Description("鼠标悬浮时 Item 的样式")]
		public string HoverItemCssClass
		{
			get { return _HoverItemCssClass;}
			set { _HoverItemCssClass=value;}
		}

		[Category("Appearance"),
		DefaultValue(BorderStyle.Solid),
		Bindable(true),
		Browsable(true),
		Description("边框样式")]
		public override BorderStyle BorderStyle
		{
			get { return _BorderStyle;}
			set { _BorderStyle=value;}
		}
		[Category("Appearance"),
		DefaultValue(1),
		Bindable(true),
		Browsable(true),
		Description("边框宽度")]
		public override Unit BorderWidth
		{
			get { return _BorderWidth;}
			set { _BorderWidth=value;}
		}
		[Category("Appearance"),
		DefaultValue(""),
		Bindable(true),
		Browsable(true),
		Description("边框颜色")]
		public override System.Drawing.Color BorderColor
		{
			get { return _BorderColor;}
			set { _BorderColor=value;}
		}

		/// <summary>
		/// Written as the td align value through the enum's ToString.
		/// </summary>
		private TextPosition __txtpos=TextPosition.Center;
		/// <summary>
		/// 显示文本的水平对齐方式
		/// </summary>
		[DefaultValue(TextPosition.Center),
		Description("文本左右对齐位置"),
		Browsable(true),
		Category("Appearance")
		]
		public TextPosition HorizontalAlign
		{
			get{ return __txtpos; }
			set{ __txtpos = value; }
		} 
		
		/// <summary>
		/// Written as the td valign value through the enum's ToString.
		/// </summary>
		TextVerPosition __txtvpos=TextVerPosition.Center;
		/// <summary>
		/// 显示文本的垂直对齐方式
		/// </summary>
		[DefaultValue(TextVerPosition.Center),
		Description("文本上下对齐位置"),
		Browsable(true),
		Category("Appearance")
		]
		public TextVerPosition VerticalAlign
		{
			get{ return __txtvpos; }
			set{ __txtvpos = value; }
		} 

		/// <summary>
		/// 获取一个字符串，该字符串表示将 System.Drawing.Color 结构转换为 HTML 样式的 RGB 字符串。
		/// </summary>
		/// <param name="color">要转换的 System.Drawing.Color。</param>
		/// <returns>表示转换后的 System.Drawing.Color 的字符串。</returns>
		private string GetRGBColor(System.Drawing.Color color)
		{
			// Formats each channel as two hex digits and ignores alpha: (255,128,0) gives #FF8000,
			// and Color.Empty gives #000000.
			return "#" + color.R.ToString( "X2") + color.G.ToString( "X2") + color.B.ToString( "X2");
		}
		protected override void Render(HtmlTextWriter output)
		{
			// A hidden control renders nothing at all, not even an empty table.
			if (Visible)
			{
				// Attributes added before RenderBeginTag attach to the next tag that opens, here
				// the table; each later group is used by the tag that follows it.
				if(CssClass!="")output.AddAttribute(HtmlTextWriterAttribute.Class,this.CssClass);//设置激动元素样式

				// Only the number of the Unit is written, not its unit type.
				if (!Height.IsEmpty) 
					output.AddAttribute(HtmlTextWriterAttribute.Height, Height.Value.ToString());
				output.AddStyleAttribute("cursor","default");
				output.AddStyleAttribute("background","transparent");
				output.AddStyleAttribute("border","0");
				// Blocks the context menu and text selection on the tab strip.
				output.AddAttribute("oncontextmenu","return false");
				output.AddAttribute("onselectstart","return false");
				output.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
				output.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
				output.RenderBeginTag(HtmlTextWriterTag.Table);
				output.RenderBeginTag(HtmlTextWriterTag.Tr);
				// The first row holds n tabs, n-1 spacer cells and one filler cell, so 2n cells in
				// all.
				for(int i=0;i<Items.Count;i++)
				{
					if(HoverItemCssClass!="")
					{
						// Keeps the current class in the element's name on hover and puts it back
						// on mouseout.
						output.AddAttribute("onmouseover","this.name=this.className; this.className='" + HoverItemCssClass + "'");
						output.AddAttribute("onmouseout","this.className=this.name");
					}

					// Builds the border value, for example "1px Solid #000000" when no colour is
					// set.
					output.AddStyleAttribute("border",string.Format("{0} {1} {2}",BorderWidth,BorderStyle,GetRGBColor(BorderColor)));
					// The selected tab has no bottom border, so it opens into the panel below. It
					// uses SelectedCssClass or a #cccccc background, and a set SelectedBgColor is
					// added as well.
					if(Items[i].Selected)
					{
						output.AddStyleAttribute("border-bottom","0");
						if(SelectedCssClass!="")output.AddAttribute("class",SelectedCssClass);
						else output.AddStyleAttribute("background-color","#cccccc");
						if(!SelectedBgColor.IsEmpty)output.AddStyleAttribute("background-color",GetRGBColor(SelectedBgColor));
					}
					else
					{
						// Only tabs that are not selected get a postback handler, so clicking the
						// current tab does nothing.
						output.AddAttribute(HtmlTextWriterAttribute.Onclick,Page.GetPostBackClientEvent(this, i.ToString()));
						if(ItemCssClass!="")output.AddAttribute("class",ItemCssClass);
					}
					output.AddAttribute(HtmlTextWriterAttribute.Align,HorizontalAlign.ToString());
					output.AddAttribute(HtmlTextWriterAttribute.Valign,VerticalAlign.ToString());
					output.AddStyleAttribute("padding-left","5px");	
					output.AddStyleAttribute("padding-right","5px");		
					output.AddAttribute(HtmlTextWriterAttribute.Nowrap,"true");		
					output.RenderBeginTag(HtmlTextWriterTag.Td);
					// The item text is HTML-encoded.
					output.Write(HttpUtility.HtmlEncode(Items[i].Text));
					output.RenderEndTag();
					// A 2-pixel spacer with only a bottom border goes between tabs, so the
					// baseline runs on under the gaps.
					if(i!=Items.Count-1)
					{
						output.AddStyleAttribute("width","2");
						output.AddStyleAttribute("border-top","0");
						output.AddStyleAttribute("border-bottom",string.Format("{0} {1} {2}",BorderWidth,BorderStyle,GetRGBColor(BorderColor)));
						output.AddStyleAttribute("background","transparent");
						output.RenderBeginTag(HtmlTextWriterTag.Td);
						output.Write("<img height=0 width=2></img>");
						output.RenderEndTag();
					}
				}
				// The filler cell takes the remaining width and carries the baseline to the right
				// edge.
				output.AddStyleAttribute("border","0");
				output.AddStyleAttribute("border-bottom",string.Format("{0} {1} {2}",BorderWidth,BorderStyle,GetRGBColor(BorderColor)));
				output.AddAttribute("width","100%");
				output.RenderBeginTag(HtmlTextWriterTag.Td);
				output.Write("<img height=0 width=100%></img>");
				output.RenderEndTag();
				output.RenderEndTag();

				// These attributes style the second row, so the panel strip looks like the
				// selected tab.
				if(SelectedCssClass!="")output.AddAttribute("class",SelectedCssClass);
				else output.AddStyleAttribute("background-color","#cccccc");
				
				if(!SelectedBgColor.IsEmpty)output.AddStyleAttribute("background-color",GetRGBColor(SelectedBgColor));
	
					output.RenderBeginTag(HtmlTextWriterTag.Tr);
					output.AddStyleAttribute("border","0");
					output.AddStyleAttribute("border-left",string.Format("{0} {1} {2}",BorderWidth,BorderStyle,GetRGBColor(BorderColor)));
					// colspan 2n-1 plus the right-border cell matches the 2n cells of the first
					// row; with 3 items that is colspan 5 plus 1, which makes 6.
					output.AddAttribute(HtmlTextWriterAttribute.Colspan,(2*Items.Count-1).ToString());
					output.RenderBeginTag(HtmlTextWriterTag.Td);
					output.Write("<img height=5 width=0></img>");
					output.RenderEndTag();
					output.AddStyleAttribute("border","0");
					// Together with the left-border cell, this draws the 5-pixel top of the panel
					// with side borders.
					output.AddStyleAttribute("border-right",string.Format("{0} {1} {2}",BorderWidth,BorderStyle,GetRGBColor(BorderColor)));
					output.RenderBeginTag(HtmlTextWriterTag.Td);
					output.Write("<img height=5 width=0></img>");
					output.RenderEndTag();
					output.RenderEndTag();
				output.RenderEndTag();
				
			}
		}

	}
}
