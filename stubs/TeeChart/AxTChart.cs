// Stand-in for the TeeChart Pro ActiveX chart (AxTeeChart/TeeChart): keeps series points, titles, header, legend and left-axis range, and draws the series as lines.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TeeChart
{
    public enum ESeriesClass
    {
        /// <summary>
        /// Only the fast-line series class is defined in this stub; TeeChart offers many series
        /// classes.
        /// </summary>
        scFastLine = 6
    }

    public interface IStrings
    {
        string this[int index] { get; set; }
    }

    public interface ISeries
    {
        string Title { get; set; }
        string LabelsSource { get; set; }
        void Clear();
        int AddXY(double x, double y, string label, uint color);
    }

    public interface IAxis
    {
        void SetMinMax(double min, double max);
    }

    public interface IAxes
    {
        IAxis Left { get; }
    }

    public interface IPanel
    {
        uint Color { get; set; }
    }

    public interface ITitles
    {
        bool Visible { get; set; }
        IStrings Text { get; }
    }

    public interface ILegend
    {
        bool CheckBoxes { get; set; }
        bool Visible { get; set; }
    }

    public interface IAspect
    {
        bool View3D { get; set; }
    }
}

namespace AxTeeChart
{
    using TeeChart;

    public class AxTChart : Control, ISupportInitialize
    {
        private static readonly Color[] colors = { Color.Red, Color.Blue, Color.Green, Color.DarkOrange, Color.Purple,
            Color.Teal, Color.Brown, Color.Magenta, Color.Olive, Color.Navy, Color.DeepPink, Color.DarkCyan };

        //所有数据都在这个锁里读写,工作线程添加点,界面线程绘制
        private readonly object sync = new object();
        private List<ChartSeries> series = new List<ChartSeries>();
        private ChartAxis left;
        private ChartTitles header;
        private ChartLegend legend = new ChartLegend();
        private ChartPanel panel = new ChartPanel();
        private ChartAspect aspect = new ChartAspect();
        private ChartAxes axes;

        public AxTChart()
        {
            left = new ChartAxis(this);
            axes = new ChartAxes(left);
            header = new ChartTitles(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// The seriesClass argument is ignored in this stub and every series is drawn as a line,
        /// whereas TeeChart creates a series of the requested class.
        /// </summary>
        public int AddSeries(ESeriesClass seriesClass)
        {
            int index;
            lock (sync)
            {
                series.Add(new ChartSeries(this, "Series" + series.Count));
                index = series.Count - 1;
            }
            Changed();
            return index;
        }

        public ISeries Series(int index)
        {
            lock (sync)
            {
                return series[index];
            }
        }

        public int SeriesCount
        {
            get { lock (sync) { return series.Count; } }
        }

        public IAxes Axis
        {
            get { return axes; }
        }

        public IPanel Panel
        {
            get { return panel; }
        }

        public ITitles Header
        {
            get { return header; }
        }

        public ILegend Legend
        {
            get { return legend; }
        }

        public IAspect Aspect
        {
            get { return aspect; }
        }

        //数据改变后重画(可能在工作线程)
        private void Changed()
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            lock (sync)
            {
                Draw(e.Graphics);
            }
        }

        private void Draw(Graphics g)
        {
            g.Clear(ColorTranslator.FromOle((int)panel.Color));
            Font font = Font;
            int top = 5;
            //标题
            string title = header.Text[0];
            if (header.Visible && title != "")
            {
                SizeF ts = g.MeasureString(title, font);
                g.DrawString(title, font, Brushes.Black, (Width - ts.Width) / 2, top);
                top += (int)ts.Height + 5;
            }
            //图例
            int right = Width - 10;
            if (legend.Visible && series.Count > 0)
            {
                int lw = 0;
                foreach (ChartSeries s in series)
                    lw = Math.Max(lw, (int)g.MeasureString(s.Title, font).Width);
                int row = font.Height + 4;
                lw += 25;
                Rectangle lr = new Rectangle(Width - lw - 10, top + 5, lw, series.Count * row + 6);
                g.FillRectangle(Brushes.White, lr);
                g.DrawRectangle(Pens.Black, lr);
                for (int i = 0; i < series.Count; i++)
                {
                    int x = lr.X + 4;
                    int y = lr.Y + 3 + i * row;
                    using (Pen p = new Pen(colors[i % colors.Length], 2))
                        g.DrawLine(p, x, y + row / 2, x + 15, y + row / 2);
                    g.DrawString(series[i].Title, font, Brushes.Black, x + 19, y + 2);
                }
                right = lr.X - 10;
            }
            //坐标范围
            double xmin = double.MaxValue, xmax = double.MinValue, ymin = double.MaxValue, ymax = double.MinValue;
            ChartSeries first = null;
            foreach (ChartSeries s in series)
            {
                for (int i = 0; i < s.X.Count; i++)
                {
                    if (first == null) first = s;
                    xmin = Math.Min(xmin, s.X[i]); xmax = Math.Max(xmax, s.X[i]);
                    ymin = Math.Min(ymin, s.Y[i]); ymax = Math.Max(ymax, s.Y[i]);
                }
            }
            if (first == null) { xmin = 0; xmax = 1; ymin = 0; ymax = 1; }
            if (left.Set) { ymin = left.Min; ymax = left.Max; }
            if (xmax <= xmin) xmax = xmin + 1;
            if (ymax <= ymin) ymax = ymin + 1;
            //坐标轴
            Rectangle plot = new Rectangle(55, top + 5, right - 55, Height - top - 5 - font.Height - 12);
            if (plot.Width < 10 || plot.Height < 10)
                return;
            g.FillRectangle(Brushes.White, plot);
            for (int i = 0; i <= 5; i++)
            {
                double v = ymin + (ymax - ymin) * i / 5;
                int y = plot.Bottom - plot.Height * i / 5;
                g.DrawLine(Pens.LightGray, plot.Left, y, plot.Right, y);
                string vs = v.ToString("0.#");
                SizeF vsz = g.MeasureString(vs, font);
                g.DrawString(vs, font, Brushes.Black, plot.Left - vsz.Width - 3, y - vsz.Height / 2);
            }
            g.DrawRectangle(Pens.Black, plot);
            if (first != null)
            {
                g.DrawString(first.Labels[0], font, Brushes.Black, plot.Left, plot.Bottom + 3);
                string last = first.Labels[first.Labels.Count - 1];
                g.DrawString(last, font, Brushes.Black, plot.Right - g.MeasureString(last, font).Width, plot.Bottom + 3);
            }
            //曲线
            g.SetClip(plot);
            for (int k = 0; k < series.Count; k++)
            {
                ChartSeries s = series[k];
                if (s.X.Count == 0)
                    continue;
                PointF[] pts = new PointF[s.X.Count];
                for (int i = 0; i < pts.Length; i++)
                {
                    pts[i] = new PointF((float)(plot.Left + (s.X[i] - xmin) / (xmax - xmin) * plot.Width),
                        (float)(plot.Bottom - (s.Y[i] - ymin) / (ymax - ymin) * plot.Height));
                }
                using (Pen p = new Pen(colors[k % colors.Length], 2))
                {
                    if (pts.Length == 1)
                        g.DrawEllipse(p, pts[0].X - 2, pts[0].Y - 2, 4, 4);
                    else
                        g.DrawLines(p, pts);
                }
            }
            g.ResetClip();
        }

        private class ChartSeries : ISeries
        {
            private AxTChart chart;
            private string title;
            public List<double> X = new List<double>();
            public List<double> Y = new List<double>();
            public List<string> Labels = new List<string>();

            public ChartSeries(AxTChart chart, string title)
            {
                this.chart = chart;
                this.title = title;
                LabelsSource = "";
            }

            public string Title
            {
                get { return title; }
                set { lock (chart.sync) { title = value; } chart.Changed(); }
            }

            public string LabelsSource { get; set; }

            public void Clear()
            {
                lock (chart.sync)
                {
                    X.Clear();
                    Y.Clear();
                    Labels.Clear();
                }
                chart.Changed();
            }

            //color(点的颜色)不用,每条曲线用自己的颜色
            public int AddXY(double x, double y, string label, uint color)
            {
                int index;
                lock (chart.sync)
                {
                    X.Add(x);
                    Y.Add(y);
                    Labels.Add(label == null ? "" : label);
                    index = X.Count - 1;
                }
                chart.Changed();
                return index;
            }
        }

        private class ChartAxis : IAxis
        {
            private AxTChart chart;
            public double Min;
            public double Max;
            public bool Set;

            public ChartAxis(AxTChart chart)
            {
                this.chart = chart;
            }

            public void SetMinMax(double min, double max)
            {
                lock (chart.sync)
                {
                    Min = min;
                    Max = max;
                    Set = true;
                }
                chart.Changed();
            }
        }

        private class ChartAxes : IAxes
        {
            private IAxis left;

            public ChartAxes(IAxis left)
            {
                this.left = left;
            }

            public IAxis Left
            {
                get { return left; }
            }
        }

        private class ChartStrings : IStrings
        {
            private AxTChart chart;
            private List<string> lines = new List<string>();

            public ChartStrings(AxTChart chart)
            {
                this.chart = chart;
            }

            public string this[int index]
            {
                get { lock (chart.sync) { return index < lines.Count ? lines[index] : ""; } }
                set
                {
                    lock (chart.sync)
                    {
                        while (lines.Count <= index)
                            lines.Add("");
                        lines[index] = value;
                    }
                    chart.Changed();
                }
            }
        }

        private class ChartTitles : ITitles
        {
            private ChartStrings text;

            public ChartTitles(AxTChart chart)
            {
                text = new ChartStrings(chart);
                Visible = true;
            }

            public bool Visible { get; set; }

            public IStrings Text
            {
                get { return text; }
            }
        }

        private class ChartLegend : ILegend
        {
            public ChartLegend()
            {
                Visible = true;
            }

            /// <summary>
            /// CheckBoxes is only stored in this stub and no check boxes are drawn, while TeeChart
            /// then shows one per series in the legend for toggling it.
            /// </summary>
            public bool CheckBoxes { get; set; }
            public bool Visible { get; set; }
        }

        private class ChartPanel : IPanel
        {
            public ChartPanel()
            {
                Color = 0xFFFFFF;
            }

            public uint Color { get; set; }
        }

        private class ChartAspect : IAspect
        {
            /// <summary>
            /// View3D is only stored and this stub always draws flat, whereas TeeChart renders the
            /// chart in 3D when it is true.
            /// </summary>
            public bool View3D { get; set; }
        }
    }
}
