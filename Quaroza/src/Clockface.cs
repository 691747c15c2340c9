/*
 * Draws a 24-hour analog clock face as a WinForms control: a grey disc with a shaded rim, labels 0
 * to 23, an hour hand that turns once a day and a minute hand that turns once an hour. It also
 * holds 24 DevExpress CheckEdit boxes, one per hour, which each paint moves onto a ring just
 * outside the disc. A timer invalidates the control so the hands advance. All geometry comes from
 * the smaller of width and height, so the face stays square and anchored at the top-left.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors;
using Timer = System.Windows.Forms.Timer;

namespace Quaroza {
    public class Clockface : Control {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        public CheckEdit[] Hours=new CheckEdit[24];
        /// <summary>
        /// Fires every 15 seconds and only invalidates, so the hands move without any input.
        /// </summary>
        private Timer TCK =new Timer( );

        public Clockface() {
            InitializeComponent();
            DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            for(int I=0; I<24; I++) {
                Hours[I]=new CheckEdit();
                Hours[I].Properties.CheckStyle=DevExpress.XtraEditors.Controls.CheckStyles.Default;
                Hours[I].Text="";
                Controls.Add(Hours[I]);
                Hours[I].Tag=I;
                Hours[I].Properties.AutoHeight=false;
                Hours[I].Height=20;
                Hours[I].Width=20;


                TCK.Interval=15000;
                TCK.Enabled=true;
                TCK.Tick+=TCK_Tick;
            }
        }

        void TCK_Tick(object sender,EventArgs e) {
            this.Invalidate();
        }

        /// <summary>
        /// Angles are in degrees. Callers add 90 and subtract the result from the centre, which
        /// puts 0 degrees at the top and runs clockwise in screen coordinates.
        /// </summary>
        private static float GetSin(float degAngle) {
            return (float)Math.Sin(Math.PI * degAngle/180);
        }
        private static float GetCos(float degAngle) {
            return (float)Math.Cos(Math.PI * degAngle/180);
        }
        /// <summary>
        /// Everything is recomputed on each paint from the current size and the current time. No
        /// drawing state is kept between paints.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe) {
            int DimX=Width;
            int DimY=Height;
            // Both sides collapse to the shorter one. For example, 400x300 gives a 300x300 face.
            if(DimX>DimY) { DimX=DimY; }
            if(DimY>DimX) { DimY=DimX; }

            base.OnPaint(pe);
            Graphics G = pe.Graphics;
            G.SmoothingMode = SmoothingMode.AntiAlias;
            SolidBrush WhiteBrush = new SolidBrush(Color.FromArgb(222,222,222));
            Pen Blackpen =new Pen(Color.Black);
            Pen Greypen =new Pen(Color.DarkGray);
            Pen Redpen =new Pen(Color.Brown);
            Redpen.Width=2;
            SolidBrush BlackBrush = new SolidBrush(Color.Black);
            Pen BlackBigpen =new Pen(BlackBrush);
            BlackBigpen.Width=4;
            Blackpen.Width=5f;
            Point MinutePoint=new Point();
            Point nullPoint=new Point();



            var font = new System.Drawing.Font("Arial",Math.Max(1,DimY/20), FontStyle.Regular,GraphicsUnit.Pixel);
            Rectangle TextBox=new Rectangle((int)(DimX*0.2),(int)(DimY*0.45),(int)(DimX*0.6),(int)(DimY*0.1));

            // The disc is centred with radius 0.39 of the side, so it fits between the labels at
            // 0.32 and the boxes at 0.465.
            Rectangle Bounds = new Rectangle((int)(DimX * 0.110), (int)(DimY * 0.11), (int)(DimX * 0.78),
                (int)(DimY * 0.78));
            G.FillEllipse(WhiteBrush,Bounds);
            G.DrawArc(Blackpen,Bounds,0f,360f);
            Brush TempText;
            TempText=new SolidBrush(this.ForeColor);
            float x;
            int dur=15;
            int Rad=(int)(DimX*0.32);

            for(int I=0; I<24; I++) {
                // For I=0 the angle is 90, giving x=0 and y=Rad, so the label sits above the
                // centre. For I=6 the angle is 180, which puts it to the right.
                x  =GetCos((I * dur) + 90) * Rad;
                float y  =GetSin((I * dur) + 90) * Rad;
                StringFormat Sf = new StringFormat();
                Sf.Alignment=StringAlignment.Center;
                Sf.LineAlignment=StringAlignment.Center;

                G.DrawString(I.ToString(),font,TempText,-x+DimX/2,-y+DimY/2,Sf);
                Sf.Dispose();
            }
            Rad=(int)(DimX*0.465);

            for(int I=0; I<24; I++) {
                x  =GetCos((I * dur) + 90) * Rad;
                float y  =GetSin((I * dur) + 90) * Rad;
                MinutePoint.X=(int)-x;
                MinutePoint.Y=(int)-y;

                // Subtracting half the box size centres each 20x20 box on its ring point instead
                // of placing its corner there.
                MinutePoint.X+=DimX/2-Hours[I].Width/2+1;

                MinutePoint.Y+=DimY/2-Hours[I].Height/2+1;

                Hours[I].Location=MinutePoint;
            }



            Rad=(int)(DimX*0.3);

            // Counts minutes since midnight. Dividing by 4 maps 1440 minutes onto 360 degrees.
            // Integer division makes the hand step one degree every 4 minutes, so 18:30 is 1110
            // minutes, or 277 degrees.
            int Hour= (DateTime.Now.Hour*60+DateTime.Now.Minute);
            x=GetCos((Hour/4) + 90) * Rad;
            float Hy=GetSin((Hour/4) + 90) * Rad;
            MinutePoint.X=(int)-x;
            MinutePoint.Y=(int)-Hy;

            MinutePoint.X+=DimX/2;
            MinutePoint.Y+=DimY/2;

            nullPoint.X=DimX/2;
            nullPoint.Y=DimY/2;
            G.DrawLine(BlackBigpen,MinutePoint,nullPoint);




            Rad=(int)(DimX*0.35);
            // Uses 6 degrees per minute, so minute 15 gives 90 degrees and points right. Seconds
            // are ignored.
            int Minute = (DateTime.Now.Minute*6);
            x  =GetCos(Minute + 90) * Rad;
              Hy  =GetSin(Minute + 90) * Rad;
              MinutePoint.X=(int)-x;
              MinutePoint.Y=(int)-Hy;

            MinutePoint.X+=DimX/2;
            MinutePoint.Y+=DimY/2;

            nullPoint.X=DimX/2;
            nullPoint.Y=DimY/2;
            G.DrawLine(Redpen,MinutePoint,nullPoint);


            // The hub is a fixed 10-pixel dot and does not scale with the face.
            G.FillEllipse(BlackBrush,DimX/2-5,DimY/2-5,10,10);

            // Five strokes of shrinking width and lightening grey are drawn over the same ellipse
            // to shade the rim. A 300-pixel side gives widths 10, 8, 6, 4 and 2.
            int ELipseDepth;
            ELipseDepth =DimX/30;
            int ELipseDepth2;
            ELipseDepth2 =DimX/37;
            int ELipseDepth3;
            ELipseDepth3 =DimX/50;
            int ELipseDepth4;
            ELipseDepth4 =DimX/75;
            int ELipseDepth5;
            ELipseDepth5 =DimX/150;
            Blackpen.Width=ELipseDepth;
            Blackpen.Color=Color.FromArgb(0,0,0);
            G.DrawArc(Blackpen,Bounds,0f,360f);
            Blackpen.Width=ELipseDepth2;
            Blackpen.Color=Color.FromArgb(40,40,40);
            G.DrawArc(Blackpen,Bounds,0f,360f);
            Blackpen.Width=ELipseDepth3;
            Blackpen.Color=Color.FromArgb(80,80,80);
            G.DrawArc(Blackpen,Bounds,0f,360f);
            Blackpen.Width=ELipseDepth4;
            Blackpen.Color=Color.FromArgb(120,120,120);
            G.DrawArc(Blackpen,Bounds,0f,360f);
            Blackpen.Width=ELipseDepth5;
            Blackpen.Color=Color.FromArgb(160,160,160);
            G.DrawArc(Blackpen,Bounds,0f,360f);

            WhiteBrush.Dispose();
            Blackpen.Dispose();
            Greypen.Dispose();
            Redpen.Dispose();
            BlackBigpen.Dispose();
            BlackBrush.Dispose();
            TempText.Dispose();
            font.Dispose();

        }


        /// <summary>
        /// Releases only the designer container. The brushes, pens and font are already disposed at
        /// the end of each paint.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();

            this.panel1.Location = new System.Drawing.Point(0,0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200,100);
            this.panel1.TabIndex = 0;

            this.Dock=System.Windows.Forms.DockStyle.Fill;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
