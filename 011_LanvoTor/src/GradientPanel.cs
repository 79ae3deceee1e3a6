/*
 * Paints a panel with a linear gradient over its whole client area and draws a caption string in
 * the solid color, vertically centred at a left offset. Each property setter stores its value and
 * calls Invalidate, so the change shows on the next OnPaint. Style instead applies a color preset
 * through SetStyle, which overwrites both gradient colors and the solid color. OnResize also
 * invalidates, and OnPaint builds new brushes from the current fields on each paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LanvoTor
{
    public class GradientPanel : System.Windows.Forms.Panel
    {
        private LinearGradientBrush linBrush;
        private SolidBrush solBrush;
        private Pen pen;

        private string _sCaption;
        private Font _font;
        private float _fCaptionOffsetLeft;
        private float _fGradientAngle;
        private System.Drawing.Color _colGradFrom;
        private System.Drawing.Color _colGradTo;
        private System.Drawing.Color _colSolid;
        private EnStyle _enStyle;

        public GradientPanel()
        {
            _sCaption=""; 
            _font=new Font("Arial",13, FontStyle.Bold, GraphicsUnit.Point);
            _fCaptionOffsetLeft=15.0f;
            // Setting Style here runs SetStyle for the Olive preset, and the two lines after it
            // then replace its gradient colors, so a new panel fades from White to Silver while
            // keeping the Olive solid color (128, 128, 64).
            Style=EnStyle.Olive;
            _fGradientAngle=90.0f;
            _colGradFrom=Color.White;
            _colGradTo=Color.Silver;
        }
        /// <summary>
        /// Gets Set String to be Painted By Control
        /// </summary>
        public string Caption
        {
            get{return _sCaption;}
            set
            {
                _sCaption=value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Gets Set Font Used to Paint String
        /// </summary>
        public Font CaptionFont
        {
            get{return _font;}
            set
            {
                _font=value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Gets or Sets Caption's Offset from Left Edge
        /// </summary>
        public float CaptionOffsetLeft
        {
            get{return _fCaptionOffsetLeft;}
            set
            {
                _fCaptionOffsetLeft=value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Gets or Sets The Gradient's Color From 
        /// </summary>
        public Color GradientColorFrom
        {
            get{return _colGradFrom;}
            set
            {
                _colGradFrom=value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Gets or Sets The Gradient's Color To 
        /// </summary>
        public Color GradientColorTo
        {
            get{return _colGradTo;}
            set
            {
                _colGradTo=value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Gets or Sets Gradient Angle
        /// </summary>
        public float GradientAngle
        {
            get{return _fGradientAngle;}
            set
            {
                _fGradientAngle=value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Gets or Sets Solid Color
        /// </summary>
        public Color SolidColor
        {
            get{return _colSolid;}
            set
            {
                _colSolid=value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Setting Style changes the gradient and solid colors together, so a later
        /// GradientColorFrom, GradientColorTo or SolidColor assignment overrides that part of the
        /// preset.
        /// </summary>
        public EnStyle Style
        {
            get {return _enStyle;}
            set
            {
                _enStyle=value;
                SetStyle();
            }
        }
        private void SetStyle()
        {
            // For any EnStyle value other than these two, the colors stay unchanged and only a
            // repaint is requested.
            if(_enStyle==EnStyle.Olive)
            {
                _colGradFrom=Color.FromArgb(236,233,216);
                _colGradTo=Color.FromArgb(220,215,184);
                _colSolid=Color.FromArgb(128, 128, 64);
            }
            if(_enStyle==EnStyle.LightGray)
            {
                _colGradFrom=Color.FromArgb(222,222,222);
                _colGradTo=Color.FromArgb(244,244,244);
                _colSolid=Color.FromArgb(120, 120, 120);                
            }
            this.Invalidate();  //refresh
        }
        /// <summary>
        /// Override: On Painting BackGround
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
        /// <summary>
        /// Override:
        /// On Resizing of Control OnPaint_ Event 
        /// </summary>
        /// <param name="eventargs"></param>
        protected override void OnResize(EventArgs eventargs) 
        {
            base.OnResize(eventargs);
            this.Invalidate(); //Every Time Size is Changed Re-draw
        }
        /// <summary>
        /// On Painting This Control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);		
            // LinearGradientBrush throws on a rectangle with zero width or height, which a
            // minimized or collapsed panel can have, so painting stops here.
            if(ClientRectangle.Width<=0 || ClientRectangle.Height<=0)
                return;
            pen=new Pen(SolidColor,2.0f);
            solBrush=new SolidBrush(SolidColor);
            // With the default angle of 90 degrees, measured clockwise from the x-axis, the
            // gradient runs from the top edge to the bottom edge.
            linBrush=new LinearGradientBrush(ClientRectangle, _colGradFrom ,  _colGradTo,  _fGradientAngle);

            // Each factor is the share of the To color at the matching position along the
            // gradient. The blend reaches only 30% To color at 70% of the way, then rises to full
            // To color at the end, so most of the panel stays close to the From color.
            float [] relativeIntensities={0.0f , 0.3f, 1.0f};
            float [] relativePositions={0.0f , 0.7f, 1.0f};
            
            
            Blend b= new Blend();
            b.Factors =relativeIntensities;
            b.Positions=relativePositions;
            linBrush.Blend =b;
            

            e.Graphics.FillRectangle(linBrush,ClientRectangle); //Gradient Coloring Rectangular Panel
            
            StringFormat sf=new StringFormat();
            // Height and Font.Height are integers, so the vertical position uses integer division:
            // a 40-pixel panel with a 21-pixel font places the text top at 20 - 10 = 10.
            e.Graphics.DrawString(_sCaption,_font,solBrush,CaptionOffsetLeft,
                this.Height/2-_font.Height/2,  sf);
        }
    }        
}
