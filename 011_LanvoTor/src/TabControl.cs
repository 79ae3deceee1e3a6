/*
 * Draws a custom tab control with its tab headers stacked down the left edge as flared,
 * round-cornered shapes, and shows only the selected page's content; it also defines a standalone
 * RGB/HSL colour converter. The geometry properties rebuild one shared template path
 * (GenerateTitlePath). GetTitlePath copies and shifts that path for each page using GetTabTop and
 * GetTabLeft. OnPaint draws the unselected tabs in overlap order, then the selected tab on top.
 * GetHitTest walks the same tabs topmost-first, and clicks, hover highlighting and tooltips all go
 * through it. curentPage, hoverPage and extraOffset are shared between painting, hit testing and
 * the page-collection event handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace LanvoTor {
    /// <summary>
    /// Switches the visible page by toggling each TabPage's Visible flag. curentPage holds the
    /// selected index, with -1 meaning none is chosen yet, in which case the next paint picks one.
    /// </summary>
    [Designer(typeof(TabControlDesigner))]
    [ToolboxBitmap(typeof(System.Windows.Forms.TabControl))]
    public class TabControl : UserControl {
        #region Variables
		
        // Private
        private TabPageCollection			tabPages;
        private TabAlignment				tabAlignment;
        private Size						itemSize;
		
        /// <summary>
        /// Template tab outline placed at the origin. It is rebuilt by GenerateTitlePath and is
        /// never drawn directly; GetTitlePath returns moved copies of it.
        /// </summary>
        private GraphicsPath				titlePath;
		
		
        private Color						backColor;
        private int							borderWidth;
        private int							titlePadding;
        private int							curveRadius;
        private int							angle1;
        private int							angle2;
        private int							offset1;
        private int							offset2;
        private int							moveIn;
        /// <summary>
        /// -1 until OnPaint, or a selection change, picks a page. ItemSize and page removal can
        /// reset it.
        /// </summary>
        private int curentPage;
        /// <summary>
        /// Index of the tab under the mouse, or -1. It is only tracked while HoverEnable is true.
        /// </summary>
        private int hoverPage;
        private int							startPage;
        private int							imagePadding;
        private OverlapDirection			overlapDirection;
        private Font						titleFont;
        private Color						deselFontColor;
        private bool						hoverEnable;
        private float						hoverBright;
        private int							hoverMoveOut;
        /// <summary>
        /// Vertical shift that brings the tab outline's topmost point (which lies above y = 0 in
        /// the template) down to the tab's top. GetTitlePath writes it and DrawTitle reads it right
        /// after, so it must be computed before use.
        /// </summary>
        private int							extraOffset;
		
        private ToolTip						toolTip;
        /// <summary>
        /// Page whose tooltip text is currently set, or -1. OnMouseMove compares against it so the
        /// tooltip is only reset when the hovered tab changes.
        /// </summary>
        private	int							toolTipPage;
		
        /// <summary>
        /// Centres titles, draws '&amp;' mnemonics as underlines and ends overlong titles with an
        /// ellipsis.
        /// </summary>
        private StringFormat				titleFormat;
        #endregion

        public delegate void CurrentPageChangedEventHandler();
		
        #region Constructors
        public TabControl() {
            // All drawing is done in OnPaint and OnPaintBackground. Double buffering with
            // AllPaintingInWmPaint paints both into one buffer.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            Name = "TabControl";
            Size = new Size(200, 120);
            tabPages = new TabPageCollection(this);
            tabPages.ClearComplete			+= new TabPageCollection.ClearCompleteEventHandler(TabPagesClearComplete);
            tabPages.InsertComplete			+= new TabPageCollection.InsertCompleteEventHandler(TabPagesInsertComplete);
            tabPages.RemoveComplete			+= new TabPageCollection.RemoveCompleteEventHandler(TabPagesRemoveComplete);
            tabPages.SetComplete			+= new TabPageCollection.SetCompleteEventHandler(TabPagesSetComplete);
            tabAlignment					= TabAlignment.Left;
            itemSize						= new Size(90,80);
            backColor						= SystemColors.ControlDark;
            BackColor						= Color.White;
            borderWidth						= 2;
            titlePadding					= 7;
            curveRadius						= 15;
            angle1							= 15;
            angle2 							= 15;
            offset1							= 10;
            offset2							= 5;
            moveIn                          = 5;
            curentPage                      = -1;
            hoverPage						= -1;
            startPage						= 0;
            imagePadding					= 12;
            hoverEnable						= true;
            hoverBright						= 0.2f;
            hoverMoveOut					= 0;
            extraOffset						= 0;
            overlapDirection				= OverlapDirection.Default;
            deselFontColor					= Color.White;
            titlePath						= new GraphicsPath();
            titleFont						= new Font("Verdana", 8.25f, FontStyle.Bold);
            titleFormat						= new StringFormat();
            titleFormat.Alignment			= StringAlignment.Center;
            titleFormat.HotkeyPrefix		= HotkeyPrefix.Show;
            titleFormat.Trimming			= StringTrimming.EllipsisCharacter;
            toolTipPage						= -1;
            toolTip							= new ToolTip();
            toolTip.Active					= true;
            // Builds the template once so GetTitlePath and hit testing work before any geometry
            // property is assigned.
            GenerateTitlePath();
        }
		
        protected void TabPagesClearComplete() {
            Invalidate();
        }
		
        protected void TabPagesInsertComplete(int index, TabPage value) {
            // Subscribes to title edits so they repaint. The remove and set handlers unsubscribe,
            // so each page in the collection has one handler.
            value.TitleChanged += new TabPage.TitleChangedEventHandler(PageTitleChanged);
            Invalidate();
        }
		
        protected void TabPagesRemoveComplete(int index, TabPage value) {
            value.Hide();
            // A page removed before the selection shifts the selected index down so the same page
            // stays selected. Otherwise keeps the same index if it still exists, or moves to the
            // new last page.
            if(index < curentPage) {
                curentPage--;
            }
            // Example: pages A, B, C with C (index 2) selected. Removing A makes curentPage 1,
            // which is still in range, so C stays selected. Removing C instead leaves index 2 out
            // of range, so B (index 1) is selected.
            if(TabPages.Count > 0) {
                if(CurrentPage < TabPages.Count) {
                    SetCurentPage(CurrentPage);
                } else {
                    SetCurentPage(CurrentPage -1);
                }
            } else {
                curentPage = -1;
            }
            // Unhooks the title handler so the removed page no longer triggers repaints here.
            value.TitleChanged -= new TabPage.TitleChangedEventHandler(PageTitleChanged);
            Invalidate();
        }

        protected void TabPagesSetComplete(int index, TabPage oldValue, TabPage newValue) {
            oldValue.TitleChanged -= new TabPage.TitleChangedEventHandler(PageTitleChanged);
            newValue.TitleChanged += new TabPage.TitleChangedEventHandler(PageTitleChanged);
            Invalidate();
        }

        protected void PageTitleChanged(TabPage page) {
            Invalidate();
        }
        #endregion
		
        #region Properties
        [
         Category("Guinea"),
         Description("The TabPages in the Guinea TabControl"),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public TabPageCollection TabPages {
            get { return tabPages; }
        }

        [
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public new ControlCollection Controls {
            get { return base.Controls; }
        }
		
        [
         Category("Guinea"),
         DefaultValue(TabAlignment.Left)
        ]
        public TabAlignment Alignment {
            // Read-only: the drawing code only lays tabs out down the left edge.
            get { return tabAlignment; }
        }
		
        [
         Category("Guinea"),
         DefaultValue(typeof(Size), "90, 80")
        ]
        public Size ItemSize {
            get { return itemSize; } 
            set {
                itemSize = value;
                TabPages.UpdatePagesSettings();
                // Setting -1 makes the next OnPaint re-pick the page from StartPage. Unlike
                // SetCurentPage, no CurrentPageChanged event is raised here.
                curentPage = -1;
                GenerateTitlePath();
                Invalidate();
            }
        }
		
        [
         Category("Guinea"),
         DefaultValue(typeof(Color), "ControlDark")
        ]
        public Color RealBackColor {
            // OnPaintBackground fills the control with this colour. The BackColor override only
            // forwards to the base control.
            get { return backColor; }
            set {
                backColor = value;
                Invalidate();
            }
        }

        [
         Category("Guinea"),
         DefaultValue(typeof(Color), "White")
        ]
        public override Color BackColor {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }
		
        [
         Category("Guinea"),
         DefaultValue(2)
        ]
        public int BorderWidth {
            get { return borderWidth; }
            set {
                borderWidth = value;
                Invalidate();
            }
        }
		
        [
         Category("Guinea"),
         DefaultValue(7)
        ]
        public int TitlePadding {
            get { return titlePadding; }
            set {
                titlePadding = value;
                Invalidate();
            }
        }
		
        [
         Category("Guinea"),
         DefaultValue(15)
        ]
        public int CurveRadius {
            get { return curveRadius; }
            set {
                // CurveRadius is used as the width and height of the corner arc's bounding box, so
                // it is a diameter. The cap is half ItemSize.Width minus one, lowered to
                // ItemSize.Height if that is smaller. Example with 90x80: the cap is 44, so
                // setting 50 stores 44 and setting -3 stores 0.
                int maxRadius = (ItemSize.Width / 2) - 1;
                if(ItemSize.Height < maxRadius) {
                    maxRadius = ItemSize.Height;
                }
                if(value < 0) {
                    curveRadius = 0;
                } else if(value > maxRadius) {
                    curveRadius = maxRadius;
                } else {
                    curveRadius = value;
                }
                GenerateTitlePath();
                Invalidate();
            }
        }
		
        [
         Category("Guinea"),
         DefaultValue(15)
        ]
        public int Angle1 {
            get { return angle1; }
            set {
                // The flare length is tan(angle) × ItemSize.Height, which grows without bound as
                // the angle nears 90. Clamping to 0..70 keeps it finite; at 15° with a height of
                // 80 it is 21 pixels.
                if(value < 0) {
                    value = 0;
                }
                if(value > 70) {
                    value = 70;
                }
                angle1 = value;
                GenerateTitlePath();
                Invalidate();
            }
        }
	
        [
         Category("Guinea"),
         DefaultValue(15)
        ]
        public int Angle2 {
            get { return angle2; }
            set {
                if(value < 0) {
                    value = 0;
                }
                if(value > 70) {
                    value = 70;
                }
                angle2 = value;
                GenerateTitlePath();
                Invalidate();
            }
        }

        [
         Category("Guinea"),
         DefaultValue(10)
        ]
        public int Offset1 {
            get { return offset1; }
            set {
                // Negative offsets are stored as 0. Offset1 feeds GetTabTop and Offset2 feeds
                // GetTabLeft.
                if(value >= 0) {
                    offset1 = value;
                } else {
                    offset1 = 0;
                }
                GenerateTitlePath();
                Invalidate();
            }
        }
		
        [
         Category("Guinea"),
         DefaultValue(5)
        ]
        public int Offset2 {
            get { return offset2; }
            set {
                if(value >= 0) {
                    offset2 = value;
                } else {
                    offset2 = 0;
                }
                GenerateTitlePath();
                Invalidate();
            }
        }
		
        [
         Category("Guinea"),
         DefaultValue(OverlapDirection.Default)
        ]
        public OverlapDirection OverlapDirection {
            get { return overlapDirection; }
            set {
                overlapDirection = value;
                Invalidate();
            }
        }
		
        [
         Category("Guinea"),
         DefaultValue(0)
        ]
        public int StartPage {
            get { return startPage; }
            set {
                // Not checked against the page count here. OnPaint caps it at Count - 1, and it
                // only matters while curentPage is -1.
                if(value < 0) {
                    value = 0;
                }
                startPage = value;
            }
        }
		
        [
         Category("Guinea"),
         DefaultValue(5)
        ]
        public int MoveIn {
            get { return moveIn; }
            set { 
                // Kept within 0..ItemSize.Height-1, the horizontal extent of a tab. Example: with
                // a height of 80, a value of 100 becomes 79.
                if(value < 0) {
                    value = 0;
                }
                if(value >= ItemSize.Height) {
                    value = ItemSize.Height - 1;
                }
                moveIn = value;
                Invalidate();
            }
        }
		
        [
         Category("Guinea"),
         DefaultValue(12)
        ]
        public int ImagePadding {
            get { return imagePadding; }
            set {
                // Repaints only when the value actually changes; there is no range check.
                if(imagePadding != value) {
                    imagePadding = value;
                    Invalidate();
                }
            }
        }

        [
         Category("Guinea"),
         DefaultValue(typeof(Font), "Verdana, 8.25pt, style=Bold")
        ]
        public Font TitleFont {
            get { return titleFont; }
            set {
                titleFont = value;
                Invalidate();
            }
        }
        [
         Category("Guinea"),
         DefaultValue(typeof(Color), "White")
        ]
        public Color DeselectedFontColor {
            get { return deselFontColor; }
            set {
                deselFontColor = value;
                Invalidate();
            }
        }

        [
         Category("Guinea.Hover"),
         DefaultValue(true)
        ]
        public bool HoverEnable {
            get { return hoverEnable; }
            set {
                hoverEnable = value;
                Invalidate();
            }
        }

        [
         Category("Guinea.Hover"),
         DefaultValue(0.2f)
        ]
        public float HoverBright {
            get { return hoverBright; }
            set {
                // DrawTitle adds channel × HoverBright to each channel of a hovered tab. Positive
                // values brighten and negative values darken, and at -1 the channels reach 0.
                if(value > 1) {
                    value = 1;
                }
                if(value < -1) {
                    value = -1;
                }
                hoverBright = value;
                Invalidate();
            }
        }

        [
         Category("Guinea.Hover"),
         DefaultValue(0)
        ]
        public int HoverMoveOut {
            get { return hoverMoveOut; }
            set {
                if(value < 0) {
                    value = 0;
                }
                hoverMoveOut = value;
                Invalidate();
            }
        }
		
        [
         Category("Guinea"),
         DefaultValue(true)
        ]
        public bool EnableToolTip {
            get { return toolTip.Active; }
            set {
                // Clears any tooltip text already set. OnMouseMove only sets new text while Active
                // is true.
                toolTip.RemoveAll();
                toolTip.Active = value;
            }
        }
		
        [ 
         Browsable(false)
        ]
        public int CurrentPage {
            // Read-only. It changes through clicks, mnemonics, page removal and ItemSize, via
            // SetCurentPage or the field itself.
            get { return curentPage; }
        }
        #endregion
		
        #region Events
        public event CurrentPageChangedEventHandler CurrentPageChanged;
        /// <summary>
        /// Raised from SetCurentPage only when the index actually changes.
        /// </summary>
        protected void OnCurrentPageChanged() {
            if(CurrentPageChanged != null) {
                CurrentPageChanged();
            }
        }
        #endregion

        #region Overrides
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }
        /// <summary>
        /// Selects the first page whose Title has a mnemonic matching charCode. It returns true
        /// even when that page is already selected, so the key counts as handled. If no title
        /// matches, it returns false.
        /// </summary>
        protected override bool ProcessMnemonic(char charCode) {
            for(int i = 0; i < TabPages.Count; i++) {
                if(IsMnemonic(charCode, TabPages[i].Title)) {
                    if(curentPage != i) {
                        SetCurentPage(i);
                        Invalidate();
                    }
                    return true;
                }
            }
            return false;
        }
		
        #endregion
        /// <summary>
        /// Shows the new page before hiding the old one. If n is already selected it only ensures
        /// visibility: no repaint, no event. The old index is range-checked because removal may
        /// leave it past the end.
        /// </summary>
        protected void SetCurentPage(int n) {
            TabPages[n].Visible = true;
            if(n != curentPage) {
                if(curentPage >= 0 && curentPage < TabPages.Count) {
                    TabPages[curentPage].Visible = false;
                }
                curentPage = n;
                Invalidate();
                OnCurrentPageChanged();
            }
        }
		
        /// <summary>
        /// Builds the tab outline at the origin with the long axis vertical: ItemSize.Width runs
        /// along y and ItemSize.Height along x. Left corners are rounded with CurveRadius, the top
        /// and bottom edges flare outward by Angle1 and Angle2, and CloseFigure supplies the right
        /// edge at x = ItemSize.Height.
        /// </summary>
        protected void GenerateTitlePath() {
            titlePath.Reset();
            titlePath.StartFigure();
            // The arc starts at the left point (180°) of the top-left corner box and sweeps 90 -
            // Angle1 degrees, so it ends where the slanted top edge continues.
            titlePath.AddArc(0, 0, CurveRadius, CurveRadius, 180, (float)(90 - Angle1));
            titlePath.AddLine(titlePath.PathPoints[titlePath.PointCount - 1], (PointF)(new Point(ItemSize.Height, -(int)(System.Math.Tan(System.Math.PI* Angle1/180) * ItemSize.Height))));
            // Reversing puts the slanted top edge's far end first. GetTitlePath reads
            // PathPoints[0] as the shape's highest point.
            titlePath.Reverse();
            titlePath.AddLine(0,CurveRadius, 0, ItemSize.Width - CurveRadius);
            // A negative sweep (Angle2 - 90) makes the bottom arc turn downward from the left
            // point, mirroring the top arc.
            titlePath.AddArc(0, ItemSize.Width - CurveRadius, CurveRadius, CurveRadius, 180, (float)(Angle2 - 90));
            titlePath.AddLine(titlePath.PathPoints[titlePath.PointCount - 1], (PointF)(new Point(ItemSize.Height, ItemSize.Width + (int)(System.Math.Tan(System.Math.PI * Angle2 / 180) * ItemSize.Height))));
            titlePath.CloseFigure();
        }


        /// <summary>
        /// Returns a new translated copy, leaving the template unchanged. It also updates
        /// extraOffset as a side effect. Example with defaults: the top point is at y ≈ -21, so
        /// extraOffset is 21. Page 1 unselected lands at x = 1 + 10 and y = 21 + 109 + 1.
        /// </summary>
        protected GraphicsPath GetTitlePath(int nPage) {
            GraphicsPath pathResult = new GraphicsPath();
            pathResult.Reset();
            pathResult.AddPath(titlePath, true);
            extraOffset = (int)-pathResult.PathPoints[0].Y;
            Matrix m = new Matrix();
            m.Translate(BorderWidth / 2 + GetTabLeft(nPage), extraOffset + GetTabTop(nPage) + BorderWidth / 2);
            pathResult.Transform(m);
            return pathResult;
        }
        /// <summary>
        /// Returns the index of the topmost tab containing (X, Y), or -1. The selected tab is
        /// tested first because it is painted last.
        /// </summary>
        public int GetHitTest(int X, int Y) {
            if(GetTitlePath(CurrentPage).IsVisible(X, Y)) {
                return CurrentPage;
            } else {
                // For OverlapDirection Default, OnPaint draws 0..Count-1, so tabs are tested from
                // the last index down. For Inverse, OnPaint draws from the last index down, so
                // tabs are tested from 0 up. Either way, where tabs overlap, the tab drawn on top
                // wins.
                int i = (OverlapDirection == OverlapDirection.Inverse) ? 0 : (TabPages.Count -1);
                int z = (OverlapDirection == OverlapDirection.Inverse) ? 1 : -1;
                while(i >= 0 && i < TabPages.Count) {
                    if((curentPage != i) && GetTitlePath(i).IsVisible(X, Y)) {
                        return i;
                    }
                    i += z;
                }
            }
            return -1;
        }

        #region Mouse actions
		
        /// <summary>
        /// Misses (-1) and clicks on the selected tab change nothing.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            int clickedPage = GetHitTest(e.X, e.Y);
            if(clickedPage >= 0) {
                if(clickedPage != CurrentPage) {
                    SetCurentPage(clickedPage);
                }
            }
        }
		
        /// <summary>
        /// Hover state and tooltip text are updated only when the tab under the pointer changes,
        /// which avoids a repaint on every mouse move.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e) {
            int tabHovered = GetHitTest(e.X, e.Y);
            if(HoverEnable && tabHovered != hoverPage) {
                hoverPage = tabHovered;
                Invalidate();
            }
			
            if(toolTip.Active && toolTipPage != tabHovered) {
                toolTipPage = tabHovered;
                toolTip.RemoveAll();
                // With no tab under the pointer, the tooltip is left empty after RemoveAll.
                if(tabHovered != -1) {
                    toolTip.SetToolTip(this, TabPages[tabHovered].ToolTip);
                }
            }
		
        }
		
        /// <summary>
        /// Repaints only if a tab was highlighted. This clears the hover highlight and the tooltip
        /// once the pointer leaves the control.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) {
            if(HoverEnable) {
                bool reDraw = !(hoverPage == -1);
                hoverPage = -1;
                if(reDraw) {
                    Invalidate();
                }
            }

            if(toolTip.Active) {
                toolTipPage = -1;
                toolTip.RemoveAll();
            }
        }
        #endregion
        #region Paints
        /// <summary>
        /// Tabs are stacked vertically, each ItemSize.Width + BorderWidth + TitlePadding apart.
        /// Example with defaults: 10 + 99 × n, so page 2 starts at y = 208.
        /// </summary>
        protected int GetTabTop(int nPage) {
            return Offset1 + ((ItemSize.Width + BorderWidth + TitlePadding) * (nPage));
        }

        /// <summary>
        /// The selected tab sits at Offset2. Unselected tabs are pushed right by MoveIn, and a
        /// hovered unselected tab is pulled back left by HoverMoveOut. Defaults: selected 5, others
        /// 10.
        /// </summary>
        protected int GetTabLeft(int nPage) {
            return Offset2 + ((nPage == curentPage) ? 0 : MoveIn) - (((nPage != curentPage) && nPage == hoverPage && HoverEnable) ? HoverMoveOut : 0);
        }

        /// <summary>
        /// Fills and outlines one tab, then draws its icon and title. GetTitlePath must run before
        /// extraOffset is read below.
        /// </summary>
        protected void DrawTitle(Graphics g, int n) {
            TabPage local = TabPages[n];
            Color localBackColor = local.DeselectedBackColor;
            Color localFontColor = local.DeselectedTitleColor;
            Color localBorderColor = local.BorderColor;
            if(n == curentPage) {
                localBackColor = local.BackColor;
                // The selected tab uses the page's BackColor for the fill and its BorderColor for
                // the title text.
                localFontColor = local.BorderColor;
            } else if(n == hoverPage && HoverEnable) {
                // Each channel becomes c + c × HoverBright, capped at 255. Example at 0.2: 200
                // becomes 240, and 230 would be 276, so it is capped to 255.
                localBackColor = Color.FromArgb(localBackColor.A,
                    (byte)Math.Min(localBackColor.R + localBackColor.R * HoverBright, 255f),
                    (byte)Math.Min(localBackColor.G + localBackColor.G * HoverBright, 255f),
                    (byte)Math.Min(localBackColor.B + localBackColor.B * HoverBright, 255f));
                localBorderColor = Color.FromArgb(localBorderColor.A,
                    (byte)Math.Min(localBorderColor.R + localBorderColor.R * HoverBright, 255f),
                    (byte)Math.Min(localBorderColor.G + localBorderColor.G * HoverBright, 255f),
                    (byte)Math.Min(localBorderColor.B + localBorderColor.B * HoverBright, 255f));
            }
            GraphicsPath gp = GetTitlePath(n);
            g.FillPath(new SolidBrush(localBackColor), gp);
            g.DrawPath(new Pen(localBorderColor, BorderWidth), gp);
            Icon localIcon = local.Icon;
            if(localIcon != null) {
                // Centres the icon across the tab's horizontal extent, ImagePadding below the
                // tab's top point.
                g.DrawIcon(localIcon, GetTabLeft(n) + ((ItemSize.Height - localIcon.Width) / 2), GetTabTop(n) + extraOffset + ImagePadding);
            }

            // The title starts below the icon plus 10 pixels. Example: 21 + 12 + 32 + 10 = 75 for
            // a 32-pixel icon, leaving a text box 90 - 75 + 21 = 36 pixels tall and 80 - 2 - 2 =
            // 76 wide.
            int yPos = extraOffset + ImagePadding + (localIcon != null ? localIcon.Height + 10 : 0);
            RectangleF r = new RectangleF(GetTabLeft(n) + (BorderWidth / 2) + 1, GetTabTop(n) + yPos, ItemSize.Height - BorderWidth - 2, ItemSize.Width - yPos + extraOffset);
			
            g.DrawString(local.Title, TitleFont, new SolidBrush(localFontColor), r, titleFormat);
        }

        protected override void OnPaint(PaintEventArgs pe) {
            Graphics g = pe.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if(TabPages.Count > 0) {
                if(curentPage < 0) {
                    // The first paint with pages selects StartPage, capped to the last page. It
                    // sets the field directly, so no CurrentPageChanged is raised.
                    TabPages[curentPage = Math.Min(StartPage, TabPages.Count - 1)].Visible = true;
                }
                // Draws the unselected tabs so that later ones overlap earlier ones: ascending for
                // Default, descending otherwise.
                int i = (OverlapDirection == OverlapDirection.Default) ? 0 : (TabPages.Count -1);
                int z = (OverlapDirection == OverlapDirection.Default) ? 1 : -1;
                while(i >= 0 && i < TabPages.Count) {
                    if(curentPage != i) {
                        DrawTitle(g, i);
                    }
                    i += z;
                }

                if(curentPage >= 0 && curentPage < TabPages.Count) {
                    // Draws a full-height border line at x = ItemSize.Height - BorderWidth/2 +
                    // Offset2 (84 by default) before the selected tab, so the selected tab is
                    // painted over it.
                    int titleBasis = ItemSize.Height - (BorderWidth / 2) + Offset2;
                    g.DrawLine(new Pen(TabPages[curentPage].BorderColor, BorderWidth), titleBasis, 0, titleBasis, this.Size.Height);
                    DrawTitle(g, curentPage);
                }
            } else {
                // With no pages, only a placeholder text is drawn.
                pe.Graphics.DrawString("Empty Guinea TabControl", new Font("Tahoma", 10.0F), new SolidBrush(Color.Black), 2, 2);
            }
        }

        /// <summary>
        /// Paints only the clipped area with RealBackColor. A BackgroundImage is drawn at its own
        /// size from the top-left corner.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pe) {
            pe.Graphics.FillRectangle(new SolidBrush(RealBackColor), pe.ClipRectangle);
            if(BackgroundImage != null) {
                pe.Graphics.DrawImageUnscaled(BackgroundImage, 0, 0);
            }
        }
        #endregion
    }

    #region ColorHSL
    /// <summary>
    /// Holds a colour as hue in degrees, saturation and luminance in 0..1, with implicit
    /// conversions to and from Color. Alpha is not carried: Color to HSL ignores A, and the result
    /// is built with FromArgb(r, g, b), which is opaque.
    /// </summary>
    public class ColorHSL {
        private double hue;
        private double saturation;
        private double luminance;
		
        static public implicit operator ColorHSL(Color c) {
            ColorHSL cn = new ColorHSL();

            //the max,min,delta are computed as RGB relative values with a range [0-1]
            //note that RGB range is [0-255] so the RGB values should divided by 255 to normalize
            byte min = Math.Min(c.R, Math.Min(c.G, c.B));
            byte max = Math.Max(c.R, Math.Max(c.G, c.B));
            double delta = max - min;
            // The byte operands are promoted to int, so sum can reach 510 without wrapping; 510 is
            // twice 255, hence the divisions below.
            double sum = max + min;

            //the luminance (lightness) is computed as the mean of max and min
            cn.luminance = sum / 510;

            //the three cases below are possible for hue (grey, red-gren-blue)
            //the order of if-else statements is important
            if(max == min) {
                //this is a grey color (delta == 0), and will have 0 for hue and saturation
                cn.saturation = 0.0;
                cn.hue = 0.0;
            } else {
                //the normalized values for RGB will be used
                double rD = (max - c.R) / delta;
                double gD = (max - c.G) / delta;
                double bD = (max - c.B) / delta;

                //Saturation is computed differently depending on the luminance (lightness)
                if(cn.luminance <= 0.5) {
                    cn.saturation = delta / sum;
                } else {
                    // Example: (255,128,128) gives sum 383 and luminance ≈ 0.75, so saturation is
                    // 127 / (510 - 383) = 1.
                    cn.saturation = delta / (510 - sum);
                }

                //Hue is computed as an angle from 0 to 360 (degrees)
                if(c.R == max) {
                    cn.hue = 60 * (6 + bD - gD);
                }
                // These checks are not exclusive. When two channels tie for the maximum, the later
                // one wins. Example: yellow (255,255,0) first gets 420 from the red branch, then
                // 60 from the green branch.
                if(c.G == max) {
                    cn.hue = 60 * (2 + rD - bD);
                }
                if(c.B == max) {
                    cn.hue = 60 * (4 + gD - rD);
                }
                //if hue is above the range, then should subtract 360 degrees
                if(cn.hue > 360) {
                    // Pure red gives exactly 360, which is kept rather than wrapped to 0;
                    // ToRGBHelper treats both alike.
                    cn.hue = cn.hue - 360;
                }
            }
            return cn;
        }
		
        static public implicit operator Color(ColorHSL cn) {
            byte r;
            byte g;
            byte b;
            if(cn.saturation == 0.0) {
                // Grey case: all three channels equal the truncated luminance × 255.
                byte n = (byte)(cn.luminance * 255);
                b = n;
                g = n;
                r = n;
            } else {
                //m1,m2 are magic variables part of the algorithm
                double m1, m2;
                if(cn.luminance <= 0.5) {
                    m2 = cn.luminance + cn.luminance * cn.saturation;
                } else {
                    m2 = cn.luminance + cn.saturation - cn.luminance * cn.saturation;
                }
                m1 = 2.0 * cn.luminance - m2;


                //each RGB value is calculated as variation of the same algorithm
                //except that the value of the hue is changed
                r = ToRGBHelper(m1, m2, cn.hue + 120);
                g = ToRGBHelper(m1, m2, cn.hue);
                b = ToRGBHelper(m1, m2, cn.hue - 120);
            }
            return Color.FromArgb(r, g, b);
        }
		
        /// <summary>
        /// Wraps the hue once, so inputs must lie within -360..720; ConvertTo's ±120 shifts stay
        /// inside that range.
        /// </summary>
        static private byte ToRGBHelper(double rm1, double rm2, double rh) {
            //this function acts like a step wise linear interpolation
            //checking is done in sequence of probable occurences based on how
            //this is called through RGB calculation
            if(rh > 360) {
                rh -= 360;
            } else if(rh < 0) {
                rh += 360;
            }
            // Piecewise channel value: it rises from m1 to m2 over 0..60, stays at m2 up to 180,
            // falls back over 180..240, and is m1 from 240 to 360.
            if(rh < 60) {
                rm1 = rm1 + (rm2 - rm1) * rh / 60;
            } else if(rh < 180) {
                rm1 = rm2;
            } else if(rh < 240) {
                rm1 = rm1 + (rm2 - rm1) * (240 - rh) / 60;
            }
            // Casting to byte truncates rather than rounds, so a round trip can come back one step
            // lower.
            return (byte)(rm1 * 255);
        }

        #region Public properties
        /// <summary>
        /// No range checks: callers must keep Hue within 0..360 and Saturation and Luminance within
        /// 0..1 for the conversion to Color to stay within byte range.
        /// </summary>
        public double Hue {
            get { return hue; }
            set { hue = value; }
        }
        public double Saturation {
            get { return saturation; }
            set { saturation = value; }
        }
        public double Luminance {
            get { return luminance; }
            set { luminance = value; }
        }
        #endregion
    }
    #endregion
}
