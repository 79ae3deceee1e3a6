using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing;

namespace LanvoTor.LoadingCircle {
    /// <summary>
    /// Borderless form that plays an animated image with a transparent background and
    /// per-pixel alpha while encryption is in progress. The transparent background is
    /// drawn by using a Layered Window.
    /// </summary>
    public partial class LoadingCircleForm : Form {
        private int currentFrame;
        private string captionText;
        private string recipientText;
        private Font fnt;
        private RectangleF drawRect;
        private Color textColor;
        private bool firstLap;

        public LoadingCircleForm(string captionText, string recipientText) {            
            
            // Required for initializing internal variables
            InitializeComponent();

            // Initialize variables
            currentFrame = 0;
            firstLap = true;

            // Sets the caption text
            this.captionText = captionText;
            this.recipientText = recipientText;
            
            // Specifies the colour of the text
            textColor = Color.FromArgb(190, 70, 70, 70);           
            
            // Specifies the font, size and style of of the text
            fnt = new Font("Arial", 12, FontStyle.Bold);

            // Measure the caption and set the area the text is drawn in
            Image dumpImage = pictureBoxFrame1.Image;
            Graphics dumpGraphics = Graphics.FromImage(dumpImage);
            dumpGraphics.MeasureString(captionText, fnt);
            // The text box runs from x 15 to 295 and y 229 to 269, just inside the 304 by 272
            // client area.
            drawRect = new RectangleF(15, 229, 280, 40);
            
            //Start the close window timer
            timerClose.Start();
        }

        /// <summary>
        /// Sets the entirely the form's graphical representation
        /// </summary>
        /// <param name="bitmap">The bitmap to draw</param>
        private void SetBitmap(Bitmap bitmap) {
            SetBitmap(bitmap, 255);
        }

        /// <summary>
        /// Sets the entirely the form's graphical representation
        /// </summary>
        /// <param name="bitmap">The bitmap to draw</param>
        /// <param name="opacity">Overall opacity level</param>
        private void SetBitmap(Bitmap bitmap, byte opacity) {

            // ULW_ALPHA needs a 32bpp alpha bitmap, so other formats are rejected before any
            // device context is acquired.
            if (bitmap.PixelFormat != PixelFormat.Format32bppArgb)
                throw new ApplicationException("The bitmap must be 32ppp with alpha-channel.");

            // The idea of this is very simple,
            // 1. Create a compatible DC with screen;
            // 2. Select the bitmap with 32bpp with alpha-channel in the compatible DC;
            // 3. Call the UpdateLayeredWindow.

            IntPtr screenDc = Win32.GetDC(IntPtr.Zero);
            IntPtr memDc = Win32.CreateCompatibleDC(screenDc);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr oldBitmap = IntPtr.Zero;

            try {
                // A fully transparent background colour keeps the bitmap's alpha in the GDI handle
                // that UpdateLayeredWindow reads.
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));   //alsways black
                oldBitmap = Win32.SelectObject(memDc, hBitmap);

                Win32.Size size = new Win32.Size(bitmap.Width, bitmap.Height);
                Win32.Point pointSource = new Win32.Point(0, 0);
                // Passing the current Left and Top keeps the window where it is. The window takes
                // the bitmap's size, not ClientSize.
                Win32.Point topPos = new Win32.Point(Left, Top);

                Win32.BLENDFUNCTION blend;
                blend = new Win32.BLENDFUNCTION();
                blend.BlendOp = Win32.AC_SRC_OVER;
                blend.BlendFlags = 0;
                blend.SourceConstantAlpha = opacity;
                // This is AC_SRC_ALPHA, so each pixel's own alpha is blended with the screen, on
                // top of SourceConstantAlpha.
                blend.AlphaFormat = 0x01;//AlphaSource

                Win32.UpdateLayeredWindow(Handle, screenDc, ref topPos, ref size, memDc, ref pointSource, 0, ref blend, Win32.ULW_ALPHA);

            } finally {
                Win32.ReleaseDC(IntPtr.Zero, screenDc);
                if (hBitmap != IntPtr.Zero) {
                    // The original bitmap goes back into memDc before hBitmap is deleted, because
                    // a GDI object cannot be deleted while it is selected into a DC.
                    Win32.SelectObject(memDc, oldBitmap);
                    Win32.DeleteObject(hBitmap);
                }
                Win32.DeleteDC(memDc);
            }
        }

        /// <summary>
        /// Override this property to create a layered window
        /// </summary>
        protected override CreateParams CreateParams {
            get {
                CreateParams param = base.CreateParams;
                // WS_EX_LAYERED must be set when the handle is created, or UpdateLayeredWindow has
                // no effect on this window and the per-pixel alpha is never used.
                param.ExStyle |= Win32.WS_EX_LAYERED;
                return param;
            }
        }

        /// <summary>
        /// This is the tick event for the timer that controls the speed of the animation. It sets a new frame every time the event is invoked.
        /// </summary>
        private void timerAnimationSpeed_Tick(object sender, EventArgs e) {
            // Frame 1 stays the fallback if currentFrame is ever outside 0 to 15.
            Image bitmap = pictureBoxFrame1.Image;
            switch (currentFrame) {
                case 0:
                    bitmap = pictureBoxFrame1.Image;
                    break;

                case 1:
                    bitmap = pictureBoxFrame2.Image;
                    break;

                case 2:
                    bitmap = pictureBoxFrame3.Image;
                    break;

                case 3:
                    bitmap = pictureBoxFrame4.Image;
                    break;

                case 4:
                    bitmap = pictureBoxFrame5.Image;
                    break;

                case 5:
                    bitmap = pictureBoxFrame6.Image;
                    break;

                case 6:
                    bitmap = pictureBoxFrame7.Image;
                    break;

                case 7:
                    bitmap = pictureBoxFrame8.Image;
                    break;

                case 8:
                    bitmap = pictureBoxFrame9.Image;
                    break;

                case 9:
                    bitmap = pictureBoxFrame10.Image;
                    break;

                case 10:
                    bitmap = pictureBoxFrame11.Image;
                    break;

                case 11:
                    bitmap = pictureBoxFrame12.Image;
                    break;

                case 12:
                    bitmap = pictureBoxFrame13.Image;
                    break;

                case 13:
                    bitmap = pictureBoxFrame14.Image;
                    break;

                case 14:
                    bitmap = pictureBoxFrame15.Image;
                    break;

                case 15:
                    bitmap = pictureBoxFrame16.Image;
                    break;

            }

            Graphics imgGraphics = Graphics.FromImage(bitmap);

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;

            // The text is drawn into the frame image itself and stays there. Drawing it only on
            // the first lap stops later laps from layering it again and darkening it.
            if (firstLap)
            {
                imgGraphics.DrawString("Encrypting: " + captionText + "\nTo: " + recipientText, fnt, new SolidBrush(textColor), drawRect);
            }

            // Copying into a new Bitmap gives Format32bppArgb whatever the resource format is, so
            // the format check in SetBitmap passes.
            SetBitmap(new Bitmap(bitmap));  //Pass in any 32bppArgb bitmap to SetBitmap
            // The animation timer has no Interval set, so it ticks at the default 100 ms. The 16
            // frames take 1.6 s, and the 2000 ms close timer fires four frames into the second
            // lap.
            if (currentFrame == 15) {
                currentFrame = 0;
                firstLap = false;
            } else
                currentFrame++;

        }

        /// <summary>
        /// The returned image is blurAmount wider and taller than the measured text, and the caller
        /// owns it. For example, blurAmount 4 stamps the glow 25 times and draws the text at (2,
        /// 2).
        /// </summary>
        public static Image ImageFromText(string strText, Image target, Font fnt, Color clrFore, Color clrBack,
        int blurAmount) {

            //Declare the return value.
            Bitmap imgRet = null;

            using (Graphics grDummy = Graphics.FromHwnd(IntPtr.Zero)) {
                //Measure the size of the text when using the specificed font object.
                SizeF sz = grDummy.MeasureString(strText, fnt);

                using (Bitmap imgMsg = new Bitmap((int)sz.Width, (int)sz.Height))
                using (Graphics grMsg = Graphics.FromImage(imgMsg))
                using (SolidBrush brGlow = new SolidBrush(Color.FromArgb(16, clrBack.R, clrBack.G, clrBack.B)))
                using (SolidBrush brFore = new SolidBrush(clrFore)) {
                    //Set up the graphics for the best quality we can muster.
                    grMsg.SmoothingMode = SmoothingMode.HighQuality;
                    grMsg.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    grMsg.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

                    //Draw the text once with the faint glow brush.
                    grMsg.DrawString(strText, fnt, brGlow, 0, 0);

                    //Create a new image slightly bigger than what we just drew to.
                    imgRet = new Bitmap(imgMsg.Width + blurAmount, imgMsg.Height + blurAmount);

                    using (Graphics grBackground = Graphics.FromImage(imgRet)) {
                        //Set up the graphics for the best quality we can muster.
                        grBackground.SmoothingMode = SmoothingMode.HighQuality;
                        grBackground.InterpolationMode = InterpolationMode.HighQualityBilinear;
                        grBackground.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

                        //Copy the temporary image several times onto the background to create the fuzzyness.
                        for (int fx = 0; fx <= blurAmount; fx++) {
                            for (int fy = 0; fy <= blurAmount; fy++) {
                                grBackground.DrawImageUnscaled(imgMsg, fx, fy);
                            }
                        }

                        //Finally draw the text (original) on top of the background.
                        grBackground.DrawString(strText, fnt, brFore, blurAmount / 2, blurAmount / 2);
                    }
                }
            }

            //Return the results.
            return imgRet;
        }

        private void LoadingCircleForm_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Closes the form when the close timer elapses.
        /// </summary>
        private void timerClose_Tick(object sender, EventArgs e) {
            // The form closes when this timer fires, whether or not encryption has finished.
            this.Close();
        }

    }
}
