/*
 * Draws a horizontal gradient band under a picture. A highlight slides along the band and wraps
 * around at its edges. EndInit sizes the control from the picture, places the band along the
 * bottom, caches a Graphics clipped to that band and hooks the timer. So EndInit must run before
 * Start, Reset or any painting. While the timer runs, OnTick advances the position and repaints on
 * the timer's thread under paintLock_. While stopped, the control's Paint event redraws the band
 * instead.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using System.ComponentModel;

namespace LanvoTor
{
	[ToolboxBitmap(typeof(ProgressBar)), DefaultProperty("GradientHeight")]
	public class PictureBoxGradient : System.Windows.Forms.UserControl, ISupportInitialize
	{
		#region Built-in vars
		#region Mvars
		/// <summary>
		/// The band in control coordinates; its height is GradientHeight, and EnumGradient sets the
		/// width and bottom placement.
		/// </summary>
		private RectangleF mainRect_=new RectangleF(0,0,0,5);
		private float pos_;
		/// <summary>
		/// Pixels the highlight moves per tick; with Step 5 and Speed 20 that is 250 pixels per
		/// second.
		/// </summary>
		private float stepSize_=5;
		private Color color1_;
		private Color color2_;
		/// <summary>
		/// Width in pixels of each half of the highlight, derived from gradientSizeProcent_ in
		/// EnumGradient.
		/// </summary>
		private float gradientSize_;
		private float gradientSizeProcent_=30;
		/// <summary>
		/// Serializes the position change and painting done by OnTick and Reset.
		/// </summary>
		private readonly object paintLock_=new object();
		#endregion

		/// <summary>
		/// Interval in milliseconds; Speed reads and writes it, so 20 here matches Speed's default.
		/// </summary>
		private System.Timers.Timer timer_=new System.Timers.Timer(20);
		/// <summary>
		/// Created once in EndInit and clipped to mainRect_, so painting through it cannot touch
		/// the picture area.
		/// </summary>
		private System.Drawing.Graphics graphics_;
		#endregion



		#region "Constructor"
		public PictureBoxGradient()
		{
			InitializeComponent();
			SetStyle(ControlStyles.DoubleBuffer, true);
		}
		#endregion

		#region ISupportInitialize Members

		public void BeginInit()
		{}

		public void EndInit()
		{
			EnumGradient();
			timer_.Elapsed+=new System.Timers.ElapsedEventHandler(OnTick);
			graphics_=CreateGraphics();
			graphics_.SetClip(mainRect_);
			AttachParentPaint(true);
		}
		#endregion

		#region Public Methods

		public void Start()
		{
			// While animating, each tick repaints, so the Paint handler is removed.
			AttachParentPaint(false);
			timer_.Start();
		}

		public void Stop()
		{
			timer_.Stop();
			// After stopping, repaints come only from the Paint event, so the handler goes back.
			AttachParentPaint(true);
		}
		#endregion

		#region Public properties
		#region Appearance
		[System.ComponentModel.Category("Gradient")]
		[System.ComponentModel.Browsable(true)]
		public Color Color1
		{
			get{return color1_;}
			set
			{
				color1_=value;
			}
		}

		[System.ComponentModel.Category("Gradient")]
		[System.ComponentModel.Browsable(true)]
		public Color Color2
		{
			get{return color2_;}
			set
			{
				color2_=value;
			}
		}

		[System.ComponentModel.Category("Gradient")]
		[System.ComponentModel.DefaultValue(5)]
		[System.ComponentModel.Browsable(true)]
		public float Step
		{
			get{return stepSize_;}
			set
			{
				stepSize_=value;
			}
		}
		/// <summary>
		/// Setting this does not repaint; the new position shows at the next tick or paint.
		/// </summary>
		[System.ComponentModel.Category("Gradient")]
		[System.ComponentModel.Browsable(false)]
		public float Position
		{
			get{return pos_;}
			set
			{
				pos_=value;
			}
		}

		[System.ComponentModel.Category("Gradient")]
		[System.ComponentModel.DefaultValue(20)]
		[System.ComponentModel.Browsable(true)]
		public double Speed
		{
			get{return timer_.Interval;}
			set
			{
				// Recreate timer :(
				if(true==timer_.Enabled)
				{
					timer_.Stop();
					timer_.Interval=value;
					timer_.Start();
				}
				else
				{
					timer_.Interval=value;
				}
			}
		}

		public void Reset()
		{
			//Center gradient starting position when we stating (of cource it's can happend earlyer if 
			//width of gradient is too big)
			lock(paintLock_)
			{
				// The position changes and the band repaints under the same lock as OnTick, so a
				// tick cannot interleave.
				pos_=mainRect_.Width/2;
				PaintGradient();
			}
		}

		/// <summary>
		/// Read only in EnumGradient, so a change after EndInit does not resize the highlight.
		/// </summary>
		[System.ComponentModel.Category("Gradient")]
		[System.ComponentModel.DefaultValue(30)]
		[System.ComponentModel.Browsable(true)]
		public float GradientSizeInProcent
		{
			get{return gradientSizeProcent_;}
			set
			{
				gradientSizeProcent_=value;
			}
		}

		[System.ComponentModel.Category("Gradient")]
		[System.ComponentModel.DefaultValue(5)]
		[System.ComponentModel.Browsable(true)]
		public float GradientHeight
		{
			get{return mainRect_.Height;}
			set
			{
				mainRect_.Height=value;
				// Updates location (sucks when you modify height at design-time & it is not moved to top)
				mainRect_.Location=new PointF(0,Height-GradientHeight);
			}
		}
		#endregion 

		#region Image
		[System.ComponentModel.Category("PictureBox")]
		[System.ComponentModel.Browsable(true)]
		public System.Drawing.Image Image
		{
			get{return pictureBox1.Image;}
			// The picture box auto-sizes to its image, and EndInit takes the control's size from
			// it, so set the image before EndInit.
			set{pictureBox1.Image=value;}
		}
		#endregion
		#endregion

		#region "Main Logic"
		private void AttachParentPaint(bool attach)
		{
			if(true==attach)
				this.Paint+=new PaintEventHandler(Parent_Paint);
			else
				this.Paint-=new PaintEventHandler(Parent_Paint);
		}

		private void Parent_Paint(object sender, PaintEventArgs e)
		{
			PaintGradient();
		}
		// This is mostly complex logic that was "optimized" lol :)
		protected virtual void PaintGradient()
		{
			bool rightLeftEndEnabled	=false;
			bool rightRightEndEnabled	=false;

			// All six rectangles start as copies of the band so they share its Y and height; only
			// X and Width are changed below.
			rectLeft		=mainRect_;
			rectRight		=mainRect_;
			rectRightFill	=mainRect_;
			rectLeftFill	=mainRect_;
			rectRightLeftEnd=mainRect_;
			rectRightRightEnd=mainRect_;
			// Positions are counted here

			rectLeft.Width=gradientSize_;
			// Example: width 328, gradient 98, position 164 gives a left ramp from 66 to 164, a
			// right ramp from 164 to 262, and solid fills at 0 to 66 and 262 to 328.
			rectLeft.X=pos_-rectLeft.Width;

			rectRight.X=mainRect_.X+pos_;
			rectRight.Width=gradientSize_;

			rectLeftFill.Width=pos_-(gradientSize_);

			rectRightFill.X=pos_+gradientSize_;
			rectRightFill.Width=mainRect_.Width-(pos_+gradientSize_);

			// Now we building ends for gradient (to make it smooth in this place).
			// If position of gradient is low (< gradientSize) then we only building right part of the end.
			// If position is higher then (width-gradientSize) we will a little change position of left rect ("left rect end")
			// and building left part.
			if(pos_+gradientSize_>mainRect_.Width)
			{
				// Т.к. для левого краевого куска гардиента используется left rect, то тут все просто!
				rectRightRightEnd.X=-(mainRect_.Width-pos_);
				rectRightRightEnd.Width=gradientSize_;
				rightRightEndEnabled=true;

				rectLeftFill.X=rectRightRightEnd.X+gradientSize_;
				rectLeftFill.Width-=(rectRightRightEnd.X+gradientSize_);

			}
			if(pos_<=gradientSize_)
			{
				rightLeftEndEnabled=true;

				// Example: position 50 puts this piece from 280 to 378, continuing the left ramp
				// that starts before 0. The right fill is then cut to 148 to 280.
				rectRightLeftEnd.X=mainRect_.Width-gradientSize_+pos_;
				rectRightLeftEnd.Width=gradientSize_;

				rectRightFill.X=rectRight.X+gradientSize_;
				rectRightFill.Width=(rectRightLeftEnd.X)-rectRightFill.X;

			}

			// Painting part
			Brush LeftBrush =new System.Drawing.Drawing2D.LinearGradientBrush	(rectLeft, 
				color1_, 
				color2_, 
				0, 
				true);
			Brush RightBrush=new System.Drawing.Drawing2D.LinearGradientBrush	(rectRight, 
				color2_, 
				color1_, 
				0, 
				true);
			Brush RightToLeftEnd=new System.Drawing.Drawing2D.LinearGradientBrush	(rectRightLeftEnd, 
				color1_, 
				color2_, 
				0, 
				true);
			Brush RightToRightEnd=new System.Drawing.Drawing2D.LinearGradientBrush	(rectRightRightEnd, 
				color2_, 
				color1_, 
				0, 
				true);

			graphics_.FillRectangle(new SolidBrush(color1_),rectLeftFill);
			graphics_.FillRectangle(LeftBrush,rectLeft);
			graphics_.FillRectangle(RightBrush,rectRight);
			graphics_.FillRectangle(new SolidBrush(color1_),rectRightFill);

			if(true==rightRightEndEnabled)
				graphics_.FillRectangle(RightToRightEnd,rectRightRightEnd);
			if(true==rightLeftEndEnabled)
				graphics_.FillRectangle(RightToLeftEnd,rectRightLeftEnd);

			LeftBrush.Dispose();
			RightBrush.Dispose();
			RightToLeftEnd.Dispose();
			RightToRightEnd.Dispose();


		}

		/// <summary>
		/// Update gradient position
		/// </summary>
		protected virtual void OnTick(object sender, ElapsedEventArgs e)
		{
			lock(paintLock_)
			{
				pos_+=stepSize_;
				// Wraps to the left edge once past the width; with width 328 and step 5, 325
				// becomes 330 and then 0.
				if(pos_>mainRect_.Width) pos_=0;
				PaintGradient();
			}
		}

		private void EnumGradient()
		{
			Width=pictureBox1.Width;
			// The band sits below the picture, and GradientHeight is truncated to whole pixels
			// here.
			Height=(int)GradientHeight+pictureBox1.Height;

			mainRect_.Width=Width;
			mainRect_.Location=new PointF(0,Height-GradientHeight);


			// Center gradient. To do that we need to locate a center of the control
			pos_=mainRect_.Width/2;

			decimal dd=(decimal)mainRect_.Width/100;
			// Example: width 328 and 30 percent gives 3.28 per percent, 98.4, rounded to 98.
			gradientSize_=(float)Math.Round((decimal)GradientSizeInProcent*dd);
		}
		#endregion

		

		#region Component Designer generated code
		/// <summary> 
		///  Освободить все используемые ресурсы.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(graphics_!=null)
				{
					graphics_.Dispose();
				}

				// The timer is stopped before disposal continues, so a later tick does not start
				// once disposal has begun.
				timer_.Stop();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		System.Drawing.RectangleF rectLeft;
		System.Drawing.RectangleF rectRight;
		System.Drawing.RectangleF rectRightFill;
		System.Drawing.RectangleF rectLeftFill;
		System.Drawing.RectangleF rectRightLeftEnd;
		System.Drawing.RectangleF rectRightRightEnd;

		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;



		#region "Component Designer generated code"
		/// <summary> 
		/// Метод, необходимый для поддержки конструктора - не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(328, 56);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// PictureBoxGradient
			// 
			this.Controls.Add(this.pictureBox1);
			this.Name = "PictureBoxGradient";
			this.Size = new System.Drawing.Size(352, 64);
			this.ClientSizeChanged += new System.EventHandler(this.PictureBoxGradient_ClientSizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void PictureBoxGradient_ClientSizeChanged(object sender, System.EventArgs e)
		{
			
		}
		#endregion
		#endregion
	}
}
