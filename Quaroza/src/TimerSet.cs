/*
 * Draws a 24-hour clock face and fills a wedge for each period in use, with draggable handles on
 * its start and stop. The active ranges are also written as text in the middle. SlotAngle and
 * SlotPoint turn slot numbers into angles and points, and SlotAt turns points back into slots, all
 * measured on the square from Dial. Mouse down picks the nearest enabled handle, mouse move writes
 * the slot under the pointer into StartTime or StopTime and repaints, and mouse up ends the drag.
 * Callers set and read the public arrays directly, and the setters for the flags and colours
 * repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Quaroza
{
    /// <summary>
    /// A 24-hour dial with up to three on periods. Times are 5-minute slots (0 to 287, 288 a
    /// day) held in StartTime[] and StopTime[]; Timer1 to Timer3 say which periods are in use.
    /// Dragging a handle moves that start or stop to the slot under the mouse, unless it is a
    /// start and LockedStart is set.
    /// </summary>
    public class TimerSet : Control
    {
        public const int SlotsPerDay = 288;

        public int[] StartTime = new int[3];
        public int[] StopTime = new int[3];

        /// <summary>
        /// Only the first period is in use by default.
        /// </summary>
        private bool[] timerOn = new bool[] { true, false, false };
        private bool lockedStart;
        private Color circleBackColor = Color.White;
        private Color timerEnabledColor = Color.FromArgb(255, 255, 128);

        // The handle being dragged: period index and whether it is the start.
        private int dragPeriod = -1;
        private bool dragStart;

        public TimerSet()
        {
            // User painting with double buffering avoids flicker while dragging, and ResizeRedraw
            // repaints the dial when the size changes.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public bool Timer1 { get { return timerOn[0]; } set { timerOn[0] = value; Invalidate(); } }
        public bool Timer2 { get { return timerOn[1]; } set { timerOn[1] = value; Invalidate(); } }
        public bool Timer3 { get { return timerOn[2]; } set { timerOn[2] = value; Invalidate(); } }

        public bool LockedStart { get { return lockedStart; } set { lockedStart = value; } }

        public Color CircleBackColor { get { return circleBackColor; } set { circleBackColor = value; Invalidate(); } }

        public Color TimerEnabledColor { get { return timerEnabledColor; } set { timerEnabledColor = value; Invalidate(); } }

        private Rectangle Dial()
        {
            // The 20-pixel margin on each side leaves room for the hour labels drawn 12 pixels
            // outside the dial. Below 60 pixels the dial stays 20 pixels wide.
            int side = Math.Min(ClientSize.Width, ClientSize.Height) - 40;
            if (side < 20) side = 20;
            return new Rectangle((ClientSize.Width - side) / 2, (ClientSize.Height - side) / 2, side, side);
        }

        // Midnight is at the top and time runs clockwise.
        private static float SlotAngle(int slot)
        {
            // GDI+ angles run clockwise from the 3 o'clock direction. Slot 0 therefore maps to -90
            // degrees (the top), and slot 72, which is 06:00, maps to 0 degrees (the right).
            return slot * 360f / SlotsPerDay - 90f;
        }

        private PointF SlotPoint(int slot, float radius)
        {
            Rectangle d = Dial();
            double a = SlotAngle(slot) * Math.PI / 180.0;
            return new PointF(d.X + d.Width / 2f + radius * (float)Math.Cos(a), d.Y + d.Height / 2f + radius * (float)Math.Sin(a));
        }

        private int SlotAt(Point p)
        {
            Rectangle d = Dial();
            // Atan2 gives -180 to 180 degrees measured from the right; adding 90 measures from the
            // top, and negative results are moved up by 360. For example, a point straight below
            // the centre gives 180 degrees, which is slot 144, 12:00.
            double a = Math.Atan2(p.Y - (d.Y + d.Height / 2.0), p.X - (d.X + d.Width / 2.0)) * 180.0 / Math.PI + 90.0;
            if (a < 0) a += 360.0;
            // The modulo folds a point just left of the top, which rounds to 288, back to slot 0.
            return (int)Math.Round(a * SlotsPerDay / 360.0) % SlotsPerDay;
        }

        public static string SlotText(int slot)
        {
            // Each slot is 5 minutes: slot 150 is 750 minutes, shown in the culture's short time
            // format, such as 12:30 PM.
            int minutes = (slot % SlotsPerDay) * 5;
            return DateTime.Today.AddMinutes(minutes).ToShortTimeString();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle d = Dial();
            float r = d.Width / 2f;

            using (Brush back = new SolidBrush(circleBackColor))
                g.FillEllipse(back, d);

            // Each period in use is a pie from start to stop; a stop before the start wraps past
            // midnight.
            using (Brush on = new SolidBrush(timerEnabledColor))
            using (Pen edge = new Pen(ForeColor))
            {
                for (int i = 0; i < 3; i++)
                {
                    if (!timerOn[i]) continue;
                    // The double modulo keeps the span between 0 and 287 even when the stop is
                    // before the start. For example, start 264 (22:00) and stop 72 (06:00) give
                    // -192 + 288 = 96 slots, which is 8 hours or 120 degrees. Equal start and stop
                    // give 0 and draw no wedge.
                    int span = ((StopTime[i] - StartTime[i]) % SlotsPerDay + SlotsPerDay) % SlotsPerDay;
                    if (span > 0)
                    {
                        g.FillPie(on, d, SlotAngle(StartTime[i]), span * 360f / SlotsPerDay);
                        g.DrawPie(edge, d, SlotAngle(StartTime[i]), span * 360f / SlotsPerDay);
                    }
                }
                g.DrawEllipse(edge, d);
            }

            using (Brush text = new SolidBrush(ForeColor))
            using (Pen tick = new Pen(ForeColor))
            {
                for (int h = 0; h < 24; h++)
                {
                    // Twelve slots make an hour. Ticks at 0, 6, 12 and 18 hours are 10 pixels
                    // long, and the rest are 5.
                    int slot = h * 12;
                    g.DrawLine(tick, SlotPoint(slot, r), SlotPoint(slot, r - (h % 6 == 0 ? 10 : 5)));
                    if (h % 3 == 0)
                    {
                        // Labels appear every three hours: hour 0 reads "12a", hour 12 reads "12p"
                        // and hour 15 reads "3p".
                        string s = (h % 12 == 0 ? 12 : h % 12) + (h < 12 ? "a" : "p");
                        SizeF sz = g.MeasureString(s, Font);
                        PointF p = SlotPoint(slot, r + 12);
                        g.DrawString(s, Font, text, p.X - sz.Width / 2, p.Y - sz.Height / 2);
                    }
                }

                // Handles: start in green, stop in red, each with its period number.
                for (int i = 0; i < 3; i++)
                {
                    if (!timerOn[i]) continue;
                    // Handles sit 18 pixels inside the rim, the same radius that OnMouseDown
                    // measures against.
                    DrawHandle(g, SlotPoint(StartTime[i], r - 18), Color.Green, (i + 1).ToString());
                    DrawHandle(g, SlotPoint(StopTime[i], r - 18), Color.Firebrick, (i + 1).ToString());
                }

                string times = "";
                for (int i = 0; i < 3; i++)
                {
                    if (timerOn[i])
                        times += SlotText(StartTime[i]) + " - " + SlotText(StopTime[i]) + "\r\n";
                }
                SizeF tsz = g.MeasureString(times, Font);
                g.DrawString(times, Font, text, d.X + r - tsz.Width / 2, d.Y + r - tsz.Height / 2);
            }
        }

        private void DrawHandle(Graphics g, PointF p, Color color, string label)
        {
            RectangleF rect = new RectangleF(p.X - 8, p.Y - 8, 16, 16);
            using (Brush b = new SolidBrush(color))
                g.FillEllipse(b, rect);
            SizeF sz = g.MeasureString(label, Font);
            g.DrawString(label, Font, Brushes.White, p.X - sz.Width / 2, p.Y - sz.Height / 2);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            float r = Dial().Width / 2f;
            // A handle is picked only when the press is within 14 pixels of its centre. Because
            // the test is strict less-than, a tie keeps the earlier period, and the start before
            // the stop.
            double best = 14;
            dragPeriod = -1;
            for (int i = 0; i < 3; i++)
            {
                if (!timerOn[i]) continue;
                for (int k = 0; k < 2; k++)
                {
                    bool start = k == 0;
                    // A locked start cannot be picked, so only stops can be dragged.
                    if (start && lockedStart) continue;
                    PointF p = SlotPoint(start ? StartTime[i] : StopTime[i], r - 18);
                    double dist = Math.Sqrt((p.X - e.X) * (p.X - e.X) + (p.Y - e.Y) * (p.Y - e.Y));
                    if (dist < best)
                    {
                        best = dist;
                        dragPeriod = i;
                        dragStart = start;
                    }
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragPeriod < 0) return;
            // The slot is stored with no check against the other end of the period or against
            // other periods.
            int slot = SlotAt(e.Location);
            if (dragStart)
                StartTime[dragPeriod] = slot;
            else
                StopTime[dragPeriod] = slot;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing any mouse button ends the drag.
            dragPeriod = -1;
        }
    }
}
