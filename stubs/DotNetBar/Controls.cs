// Stand-in for DevComponents DotNetBar: labels, buttons, message boxes, tooltips and the editors
// of DevComponents.DotNetBar.Controls and DevComponents.Editors, each on the WinForms control that
// does the same work.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	/// <summary>
	/// Markup's two regular expressions serve LabelX, SuperTooltipInfo and SuperTooltip: tags are
	/// stripped for display, with br turned into a newline, and the first a href value is read out
	/// on a click. A click anywhere on the control therefore raises MarkupLinkClick, with that href
	/// passed as both Name and HRef. SuperTooltip keeps one info per control in a dictionary and
	/// hooks the control's Click only the first time the control is registered, so that handler
	/// reads whichever info was set last.
	/// </summary>
	public class MarkupLinkClickEventArgs : EventArgs
	{
		public MarkupLinkClickEventArgs(string name, string href) { Name = name; HRef = href; }
		public string Name { get; private set; }
		public string HRef { get; private set; }
	}

	public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

	internal static class Markup
	{
		/// <summary>The text of DotNetBar markup without its tags ("&lt;br/&gt;" becomes a line break).</summary>
		public static string Plain(string text)
		{
			if (text == null)
				return null;
			text = Regex.Replace(text, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase);
			return Regex.Replace(text, "<[^>]+>", "");
		}

		/// <summary>The first link's href, or null.</summary>
		public static string Link(string text)
		{
			Match m = Regex.Match(text ?? "", "<a\\s+href=\"([^\"]*)\"", RegexOptions.IgnoreCase);
			return m.Success ? m.Groups[1].Value : null;
		}
	}

	/// <summary>A label that shows DotNetBar markup as plain text; a click on one with a link raises MarkupLinkClick.</summary>
	public class LabelX : Label
	{
		private string markup = "";

		public ItemStyle BackgroundStyle { get; } = new ItemStyle();
		public bool WordWrap { get; set; }

		/// <summary>Set with markup; reads back (and draws) as the plain text.</summary>
		public override string Text
		{
			get { return base.Text; }
			set { markup = value ?? ""; base.Text = Markup.Plain(markup); }
		}

		public StringAlignment TextAlignment
		{
			get { return textAlignment; }
			set { textAlignment = value; Align(); }
		}

		public StringAlignment TextLineAlignment
		{
			get { return textLineAlignment; }
			set { textLineAlignment = value; Align(); }
		}

		private StringAlignment textAlignment, textLineAlignment = StringAlignment.Center;

		private void Align()
		{
			int h = (int)textAlignment, v = (int)textLineAlignment;
			TextAlign = (ContentAlignment)((1 << h) << (4 * v));
		}

		public event MarkupLinkClickEventHandler MarkupLinkClick;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			string href = Markup.Link(markup);
			if (href != null)
				MarkupLinkClick?.Invoke(this, new MarkupLinkClickEventArgs(href, href));
		}
	}

	/// <summary>A button; with SubItems, a click also opens them as a menu.</summary>
	public class ButtonX : Button
	{
		public ButtonX() { SubItems = new SubItemsCollection(new ButtonItem()); }

		public eButtonColor ColorTable { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public SubItemsCollection SubItems { get; private set; }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (SubItems.Count > 0)
				ItemMenu.For(SubItems).Show(this, new Point(0, Height));
		}
	}

	/// <summary>DotNetBar's message box: the WinForms one.</summary>
	public static class MessageBoxEx
	{
		public static DialogResult Show(string text) { return MessageBox.Show(text); }
		public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
		public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
		public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
	}

	public class SuperTooltipInfo
	{
		public SuperTooltipInfo() { }

		public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
		{
			HeaderText = headerText;
			FooterText = footerText;
			BodyText = bodyText;
			BodyImage = bodyImage;
			FooterImage = footerImage;
			Color = color;
		}

		public string HeaderText { get; set; }
		public string FooterText { get; set; }
		public string BodyText { get; set; }
		public Image BodyImage { get; set; }
		public Image FooterImage { get; set; }
		public eTooltipColor Color { get; set; }

		internal string Plain()
		{
			return Markup.Plain(HeaderText) + "\n\n" + Markup.Plain(BodyText) + "\n\n" + Markup.Plain(FooterText);
		}
	}

	/// <summary>A tooltip with a header, body and footer, shown as plain text; a click on the control raises MarkupLinkClick for the footer's link.</summary>
	public class SuperTooltip : Component
	{
		private readonly ToolTip tip = new ToolTip();
		private readonly System.Collections.Generic.Dictionary<Control, SuperTooltipInfo> infos = new System.Collections.Generic.Dictionary<Control, SuperTooltipInfo>();

		public int DelayTooltipHideDuration { get; set; }
		public string LicenseKey { get; set; }
		public Size MinimumTooltipSize { get; set; }
		public bool ShowTooltipImmediately { get { return tip.InitialDelay == 0; } set { tip.InitialDelay = value ? 0 : 500; } }

		public event MarkupLinkClickEventHandler MarkupLinkClick;

		public void SetSuperTooltip(Control control, SuperTooltipInfo info)
		{
			if (!infos.ContainsKey(control))
				control.Click += delegate
				{
					string href = Markup.Link(infos[control].FooterText);
					if (href != null)
						MarkupLinkClick?.Invoke(this, new MarkupLinkClickEventArgs(href, href));
				};
			infos[control] = info;
			tip.SetToolTip(control, info == null ? null : info.Plain());
		}

		public SuperTooltipInfo GetSuperTooltip(Control control)
		{
			SuperTooltipInfo info;
			return infos.TryGetValue(control, out info) ? info : null;
		}

		public void ShowTooltip(Control control)
		{
			SuperTooltipInfo info = GetSuperTooltip(control);
			if (info != null)
				tip.Show(info.Plain(), control, 0, control.Height);
		}

		public void HideTooltip() { foreach (Control c in infos.Keys) tip.Hide(c); }
	}
}

namespace DevComponents.DotNetBar.Controls
{
	public class TextBoxX : TextBox
	{
		public ItemStyle Border { get; } = new ItemStyle();
		/// <summary>
		/// This text is only stored and nothing draws it, unlike DotNetBar's TextBoxX, which shows
		/// it as a watermark while the box is empty.
		/// </summary>
		public string WatermarkText { get; set; }
	}

	/// <summary>A check box whose CheckValue follows Checked ("Y" checked, "N" unchecked by default).</summary>
	public class CheckBoxX : CheckBox
	{
		public object CheckValueChecked { get; set; } = "Y";
		public object CheckValueUnchecked { get; set; } = "N";

		public object CheckValue
		{
			get { return Checked ? CheckValueChecked : CheckValueUnchecked; }
			set { Checked = Equals(value, CheckValueChecked) || (value is bool && (bool)value); }
		}
	}

	/// <summary>A progress bar that also draws its Text when TextVisible.</summary>
	public class ProgressBarX : ProgressBar
	{
		public ItemStyle BackgroundStyle { get; } = new ItemStyle();
		public bool TextVisible { get; set; }

		[Browsable(true)]
		public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }
	}

	public class DataGridViewX : DataGridView
	{
		public bool SelectAllSignVisible { get; set; }
	}

	/// <summary>A combo box of ComboItems; an owner-drawn one draws each item's text itself.</summary>
	public class ComboBoxEx : ComboBox
	{
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
				TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}

namespace DevComponents.Editors
{
	public class ComboItem : Component
	{
		public ComboItem() { }
		public ComboItem(string text) { Text = text; }

		public string Text { get; set; }
		public object Tag { get; set; }

		public override string ToString() { return Text; }
	}
}
