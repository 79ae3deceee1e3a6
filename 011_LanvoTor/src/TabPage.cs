using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace LanvoTor
{
    /// <summary>Which neighbour a tab of the TabControl is drawn over.</summary>
    public enum OverlapDirection { Default, Inverse }

    /// <summary>The colour schemes of GradientPanel.</summary>
    public enum EnStyle { Olive, LightGray }

    /// <summary>
    /// A page of the TabControl: the panel beside the tabs, with the title, tooltip, icon and
    /// colours its tab is drawn with.
    /// </summary>
    [Designer(typeof(TabPageDesigner))]
    public class TabPage : Panel
    {
        public delegate void TitleChangedEventHandler(TabPage page);
        public event TitleChangedEventHandler TitleChanged;

        private string title = "";
        private Icon icon;
        private Color borderColor = SystemColors.ControlDarkDark;
        private Color deselectedBackColor = SystemColors.ControlDark;
        private Color deselectedTitleColor = Color.White;

        public TabPage()
        {
            BackColor = Color.White;
            Visible = false;
        }

        public string Title
        {
            get { return title; }
            set { title = value ?? ""; OnTitleChanged(); }
        }

        public string ToolTip { get; set; }

        public Icon Icon
        {
            get { return icon; }
            set { icon = value; OnTitleChanged(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; OnTitleChanged(); }
        }

        public Color DeselectedBackColor
        {
            get { return deselectedBackColor; }
            set { deselectedBackColor = value; OnTitleChanged(); }
        }

        public Color DeselectedTitleColor
        {
            get { return deselectedTitleColor; }
            set { deselectedTitleColor = value; OnTitleChanged(); }
        }

        // The tab is drawn by the TabControl, so any change to what it shows is reported there.
        protected void OnTitleChanged()
        {
            if (TitleChanged != null)
                TitleChanged(this);
        }
    }

    /// <summary>
    /// The pages of a TabControl. A page added here becomes a child of the control, placed
    /// beside the tabs, and the control hears of every change through the Complete events.
    /// </summary>
    public class TabPageCollection : CollectionBase
    {
        public delegate void ClearCompleteEventHandler();
        public delegate void InsertCompleteEventHandler(int index, TabPage value);
        public delegate void RemoveCompleteEventHandler(int index, TabPage value);
        public delegate void SetCompleteEventHandler(int index, TabPage oldValue, TabPage newValue);

        public event ClearCompleteEventHandler ClearComplete;
        public event InsertCompleteEventHandler InsertComplete;
        public event RemoveCompleteEventHandler RemoveComplete;
        public event SetCompleteEventHandler SetComplete;

        private readonly TabControl owner;

        public TabPageCollection(TabControl owner)
        {
            this.owner = owner;
        }

        public TabPage this[int index]
        {
            get { return (TabPage)List[index]; }
            set { List[index] = value; }
        }

        public int Add(TabPage page) { return List.Add(page); }

        public void AddRange(TabPage[] pages)
        {
            foreach (TabPage page in pages)
                Add(page);
        }

        public void Remove(TabPage page) { List.Remove(page); }

        public int IndexOf(TabPage page) { return List.IndexOf(page); }

        public bool Contains(TabPage page) { return List.Contains(page); }

        /// <summary>Places every page beside the tabs, filling the rest of the control.</summary>
        public void UpdatePagesSettings()
        {
            foreach (TabPage page in List)
                Place(page);
        }

        private void Place(TabPage page)
        {
            int left = owner.ItemSize.Height + owner.Offset2;
            page.SetBounds(left, 0, System.Math.Max(0, owner.Width - left), owner.Height);
            page.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            TabPage page = (TabPage)value;
            page.Visible = false;
            Place(page);
            owner.Controls.Add(page);
            if (InsertComplete != null)
                InsertComplete(index, page);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            owner.Controls.Remove((TabPage)value);
            if (RemoveComplete != null)
                RemoveComplete(index, (TabPage)value);
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            owner.Controls.Remove((TabPage)oldValue);
            Place((TabPage)newValue);
            owner.Controls.Add((TabPage)newValue);
            if (SetComplete != null)
                SetComplete(index, (TabPage)oldValue, (TabPage)newValue);
        }

        protected override void OnClear()
        {
            foreach (TabPage page in List)
                owner.Controls.Remove(page);
        }

        protected override void OnClearComplete()
        {
            if (ClearComplete != null)
                ClearComplete();
        }
    }

    /// <summary>Design-time support of the TabControl: its pages are laid out inside it.</summary>
    public class TabControlDesigner : ParentControlDesigner
    {
    }
}
