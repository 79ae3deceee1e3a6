// Stand-in for DevComponents DotNetBar's Wizard: shows one WizardPage at a time under a header with
// the page's title and description, and Back, Next, Finish and Cancel buttons below. Next raises the
// page's and the wizard's NextButtonClick (cancellable), then WizardPageChanging, whose handler may
// cancel or choose another NewPage; Back returns to the page shown before.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	/// <summary>
	/// Wizard keeps the shown page in one field and a stack of pages that Next has left. Back shows
	/// the top of that stack and pops it only if the change goes through. Show raises
	/// WizardPageChanging only when a page is already shown and the change does not come from code,
	/// then raises the new page's BeforePageDisplayed; a cancel at either step leaves the page and
	/// the stack as they were, and a change made from code clears the stack. In the Auto state,
	/// Back is enabled while the stack holds pages, Next while a page follows the current one, and
	/// Finish on the last page. The first page added is shown, and any later one starts hidden.
	/// </summary>
	public class WizardCancelPageChangeEventArgs : EventArgs
	{
		public WizardCancelPageChangeEventArgs(WizardPage oldPage, WizardPage newPage, eWizardPageChangeSource source)
		{
			OldPage = oldPage;
			NewPage = newPage;
			PageChangeSource = source;
		}

		public WizardPage OldPage { get; private set; }
		public WizardPage NewPage { get; set; }
		public eWizardPageChangeSource PageChangeSource { get; private set; }
		public bool Cancel { get; set; }
	}

	public delegate void WizardCancelPageChangeEventHandler(object sender, WizardCancelPageChangeEventArgs e);

	public class WizardPage : Panel
	{
		public string PageTitle { get; set; }
		public string PageDescription { get; set; }
		public string FormCaption { get; set; }
		public bool InteriorPage { get; set; } = true;
		public bool AntiAlias { get; set; }
		public eDotNetBarStyle ColorSchemeStyle { get; set; }

		private eWizardButtonState back, next, cancel, finish;
		public eWizardButtonState BackButtonEnabled { get { return back; } set { back = value; StateChanged(); } }
		public eWizardButtonState NextButtonEnabled { get { return next; } set { next = value; StateChanged(); } }
		public eWizardButtonState CancelButtonEnabled { get { return cancel; } set { cancel = value; StateChanged(); } }
		public eWizardButtonState FinishButtonEnabled { get { return finish; } set { finish = value; StateChanged(); } }

		public event CancelEventHandler NextButtonClick;
		public event CancelEventHandler BackButtonClick;
		public event WizardCancelPageChangeEventHandler BeforePageDisplayed;
		public event EventHandler AfterPageDisplayed;

		internal Wizard Wizard { get; set; }

		private void StateChanged() { Wizard?.UpdateButtons(); }

		internal bool RaiseNext() { CancelEventArgs e = new CancelEventArgs(); NextButtonClick?.Invoke(this, e); return !e.Cancel; }
		internal bool RaiseBack() { CancelEventArgs e = new CancelEventArgs(); BackButtonClick?.Invoke(this, e); return !e.Cancel; }
		internal void RaiseBeforeDisplayed(WizardCancelPageChangeEventArgs e) { BeforePageDisplayed?.Invoke(this, e); }
		internal void RaiseAfterDisplayed() { AfterPageDisplayed?.Invoke(this, EventArgs.Empty); }
	}

	public class Wizard : Control
	{
		private readonly Panel header = new Panel { Height = 56 };
		private readonly Label title = new Label { Location = new Point(12, 8), AutoSize = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
		private readonly Label description = new Label { Location = new Point(24, 28), AutoSize = true };
		private readonly FlowLayoutPanel footer = new FlowLayoutPanel { Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
		private readonly Button backButton = new Button { Text = "< Back" }, nextButton = new Button { Text = "Next >" };
		private readonly Button finishButton = new Button { Text = "Finish" }, cancelButton = new Button { Text = "Cancel" };
		private readonly Stack<WizardPage> history = new Stack<WizardPage>();
		private WizardPage selected;

		public Wizard()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			WizardPages = new WizardPageCollection(this);
			header.Controls.Add(title);
			header.Controls.Add(description);
			footer.Controls.AddRange(new Control[] { cancelButton, finishButton, nextButton, backButton });
			Controls.Add(header);
			Controls.Add(footer);
			backButton.Click += delegate { Back(); };
			nextButton.Click += delegate { Next(); };
			finishButton.Click += delegate { Finish(); };
			cancelButton.Click += delegate { Cancel(); };
		}

		public WizardPageCollection WizardPages { get; private set; }
		public eWizardStyle ButtonStyle { get; set; }
		public ItemStyle FooterStyle { get; } = new ItemStyle();
		public WizardHeaderStyle HeaderStyle { get; } = new WizardHeaderStyle();
		public Font HeaderCaptionFont { get { return title.Font; } set { title.Font = value; } }
		public int FinishButtonTabIndex { get; set; }
		public eWizardFormCancelButton FormCancelButton { get; set; }
		public string LicenseKey { get; set; }

		public event CancelEventHandler NextButtonClick;
		public event CancelEventHandler BackButtonClick;
		public event CancelEventHandler FinishButtonClick;
		public event CancelEventHandler CancelButtonClick;
		public event WizardCancelPageChangeEventHandler WizardPageChanging;
		public event EventHandler WizardPageChanged;

		public WizardPage SelectedPage
		{
			get { return selected; }
			set { Show(value, eWizardPageChangeSource.Code); }
		}

		public int SelectedPageIndex
		{
			get { return WizardPages.IndexOf(selected); }
			set { SelectedPage = WizardPages[value]; }
		}

		/// <summary>Next: the page's and the wizard's NextButtonClick, then the change to the following page.</summary>
		public void Next()
		{
			if (selected == null || !nextButton.Enabled)
				return;
			CancelEventArgs e = new CancelEventArgs();
			if (!selected.RaiseNext())
				return;
			NextButtonClick?.Invoke(this, e);
			if (e.Cancel)
				return;
			int i = WizardPages.IndexOf(selected);
			WizardPage following = i + 1 < WizardPages.Count ? WizardPages[i + 1] : null;
			WizardPage old = selected;
			if (Show(following, eWizardPageChangeSource.NextButton) && selected != old)
				history.Push(old);
		}

		/// <summary>Back: returns to the page shown before this one.</summary>
		public void Back()
		{
			if (selected == null || history.Count == 0 || !backButton.Enabled || !selected.RaiseBack())
				return;
			CancelEventArgs e = new CancelEventArgs();
			BackButtonClick?.Invoke(this, e);
			if (!e.Cancel && Show(history.Peek(), eWizardPageChangeSource.BackButton))
				history.Pop();
		}

		public void Finish()
		{
			CancelEventArgs e = new CancelEventArgs();
			FinishButtonClick?.Invoke(this, e);
		}

		public void Cancel()
		{
			CancelEventArgs e = new CancelEventArgs();
			CancelButtonClick?.Invoke(this, e);
		}

		private bool Show(WizardPage page, eWizardPageChangeSource source)
		{
			if (selected != null && source != eWizardPageChangeSource.Code)
			{
				WizardCancelPageChangeEventArgs change = new WizardCancelPageChangeEventArgs(selected, page, source);
				WizardPageChanging?.Invoke(this, change);
				if (change.Cancel)
					return false;
				page = change.NewPage;
			}
			if (page == null)
				return false;
			WizardCancelPageChangeEventArgs before = new WizardCancelPageChangeEventArgs(selected, page, source);
			page.RaiseBeforeDisplayed(before);
			if (before.Cancel)
				return false;
			if (source == eWizardPageChangeSource.Code)
				history.Clear();
			selected = page;
			foreach (WizardPage p in WizardPages)
				p.Visible = p == page;
			title.Text = page.PageTitle;
			description.Text = page.PageDescription;
			header.Visible = page.InteriorPage;
			UpdateButtons();
			PerformLayout();
			page.RaiseAfterDisplayed();
			WizardPageChanged?.Invoke(this, EventArgs.Empty);
			return true;
		}

		internal void UpdateButtons()
		{
			if (selected == null)
				return;
			int i = WizardPages.IndexOf(selected);
			backButton.Enabled = State(selected.BackButtonEnabled, history.Count > 0);
			nextButton.Enabled = State(selected.NextButtonEnabled, i + 1 < WizardPages.Count);
			finishButton.Enabled = State(selected.FinishButtonEnabled, i == WizardPages.Count - 1);
			cancelButton.Enabled = State(selected.CancelButtonEnabled, true);
		}

		private static bool State(eWizardButtonState state, bool auto)
		{
			return state == eWizardButtonState.Auto ? auto : state == eWizardButtonState.True;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			int top = header.Visible ? header.Height : 0;
			header.SetBounds(0, 0, Width, header.Height);
			footer.SetBounds(0, Height - footer.Height, Width, footer.Height);
			foreach (WizardPage p in WizardPages)
				p.SetBounds(0, top, Width, Math.Max(0, Height - top - footer.Height));
		}

		public class WizardPageCollection : Collection<WizardPage>
		{
			private readonly Wizard wizard;
			internal WizardPageCollection(Wizard wizard) { this.wizard = wizard; }
			public void AddRange(WizardPage[] pages) { foreach (WizardPage p in pages) Add(p); }
			protected override void InsertItem(int index, WizardPage page)
			{
				base.InsertItem(index, page);
				page.Wizard = wizard;
				page.Dock = DockStyle.None;
				page.Anchor = AnchorStyles.None;
				wizard.Controls.Add(page);
				if (wizard.selected == null)
					wizard.SelectedPage = page;
				else
					page.Visible = false;
			}
		}
	}
}
