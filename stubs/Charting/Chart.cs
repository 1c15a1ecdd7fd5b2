// Stand-in for the WinForms chart control (System.Windows.Forms.DataVisualization.Charting): keeps areas, series and points, and paints them plainly.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Column, StackedColumn, Pie, Line }

    public enum Docking { Top }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
    }

    public class ChartNamedElementCollection<T> : ObservableCollection<T> where T : ChartNamedElement, new()
    {
        public T this[string name] => this.FirstOrDefault(e => e.Name == name) ?? throw new ArgumentException("No chart element named " + name + ".");

        public T Add(string name)
        {
            T element = new T { Name = name };
            Add(element);
            return element;
        }
    }

    public class Legend : ChartNamedElement
    {
    }

    public class ChartArea : ChartNamedElement
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Axis
    {
        /// <summary>NaN until set: the scale then follows the data.</summary>
        public double Maximum { get; set; } = double.NaN;
        /// <summary>
        /// Minimum, Interval and Title are kept but never drawn: the value axis always starts at 0
        /// and shows only its top value, whereas the library's chart honours them.
        /// </summary>
        public double Minimum { get; set; } = double.NaN;
        public double Interval { get; set; }
        public string Title { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
    }

    public class LabelStyle
    {
        public int Angle { get; set; }
        public bool IsEndLabelVisible { get; set; }
    }

    public class Title
    {
        public string Text { get; set; }
        public Font Font { get; set; }
        /// <summary>
        /// Alignment and Docking are ignored when painting: each title is drawn at the left, one
        /// under the other, whereas the library's chart places titles by them.
        /// </summary>
        public ContentAlignment Alignment { get; set; }
        public Docking Docking { get; set; }
    }

    public class Series : ChartNamedElement
    {
        public Series()
        {
        }

        public Series(string name)
        {
            Name = name;
        }

        /// <summary>
        /// ChartArea, Legend and CustomProperties are not read when painting: every series goes
        /// into one plot with the first area's axes and no legend box, unlike the library's chart.
        /// </summary>
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public Color Color { get; set; }
        public string CustomProperties { get; set; }
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; } = 1;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint();
            point.SetValueXY(xValue, yValue);
            Add(point);
            return Count - 1;
        }
    }

    public class DataPoint
    {
        /// <summary>The X value given as text, shown under the point.</summary>
        public string AxisLabel { get; set; }
        public double[] YValues { get; set; } = { 0.0 };
        public string Label { get; set; }
        public string LegendText { get; set; }
        public Color Color { get; set; }

        /// <summary>
        /// The X value is kept only as label text and points are spaced by their index, whereas the
        /// library's chart also keeps a numeric X value to place points by.
        /// </summary>
        public void SetValueXY(object xValue, params object[] yValue)
        {
            AxisLabel = Convert.ToString(xValue);
            YValues = yValue.Select(Convert.ToDouble).ToArray();
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed, Color.MediumPurple, Color.Goldenrod };

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; } = new ChartNamedElementCollection<ChartArea>();
        public ChartNamedElementCollection<Legend> Legends { get; } = new ChartNamedElementCollection<Legend>();
        public ChartNamedElementCollection<Series> Series { get; } = new ChartNamedElementCollection<Series>();
        public ObservableCollection<Title> Titles { get; } = new ObservableCollection<Title>();

        /// <summary>The chart is drawn again whenever its areas, series or titles change.</summary>
        public Chart()
        {
            ChartAreas.CollectionChanged += (sender, e) => Invalidate();
            Series.CollectionChanged += (sender, e) => Invalidate();
            Titles.CollectionChanged += (sender, e) => Invalidate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private static Color ColorOf(Series series, DataPoint point, int index) =>
            !point.Color.IsEmpty ? point.Color : !series.Color.IsEmpty ? series.Color : Palette[index % Palette.Length];

        /// <summary>Titles at the top; then the pie of the first pie series, or columns (stacked where asked) and lines over one value axis from 0.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            float top = 4;
            foreach (Title title in Titles)
            {
                Font font = title.Font ?? Font;
                g.DrawString(title.Text, font, Brushes.Black, 4, top);
                top += font.GetHeight(g);
            }

            RectangleF plot = new RectangleF(40, top + Font.Height, Width - 200, Height - top - 80);
            int count = Series.Select(s => s.Points.Count).DefaultIfEmpty(0).Max();
            if (count == 0 || plot.Width <= 0 || plot.Height <= 0)
                return;

            // Only the first pie series is drawn, and no other series with it, unlike the
            // library's chart.
            Series pie = Series.FirstOrDefault(s => s.ChartType == SeriesChartType.Pie);
            if (pie != null)
            {
                double total = pie.Points.Sum(p => p.YValues[0]);
                float size = Math.Min(plot.Width, plot.Height), angle = -90;
                for (int i = 0; i < pie.Points.Count; i++)
                {
                    DataPoint point = pie.Points[i];
                    float sweep = total > 0 ? (float)(point.YValues[0] / total * 360) : 0;
                    using (Brush brush = new SolidBrush(ColorOf(pie, point, i)))
                    {
                        g.FillPie(brush, plot.Left, plot.Top, size, size, angle, sweep);
                        g.DrawPie(Pens.White, plot.Left, plot.Top, size, size, angle, sweep);
                        g.FillRectangle(brush, plot.Left + size + 20, plot.Top + i * Font.Height, 10, 10);
                    }

                    g.DrawString(point.LegendText + ": " + point.Label, Font, Brushes.Black, plot.Left + size + 34, plot.Top + i * Font.Height);
                    angle += sweep;
                }

                return;
            }

            Axis axisY = ChartAreas.Count > 0 ? ChartAreas[0].AxisY : new Axis();
            double[] stack = new double[count];
            double max = axisY.Maximum;
            if (double.IsNaN(max))
            {
                foreach (Series series in Series)
                    for (int i = 0; i < series.Points.Count; i++)
                        stack[i] = series.ChartType == SeriesChartType.StackedColumn ? stack[i] + series.Points[i].YValues[0] : Math.Max(stack[i], series.Points[i].YValues[0]);
                max = stack.Max();
                stack = new double[count];
            }

            if (max <= 0)
                max = 1;
            float slot = plot.Width / count;
            float Y(double value) => plot.Bottom - (float)(Math.Min(value, max) / max * plot.Height);
            g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            g.DrawString(max.ToString(), Font, Brushes.Black, 0, plot.Top);
            Axis axisX = ChartAreas.Count > 0 ? ChartAreas[0].AxisX : new Axis();
            for (int s = 0; s < Series.Count; s++)
            {
                Series series = Series[s];
                PointF[] line = new PointF[series.Points.Count];
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    double from = series.ChartType == SeriesChartType.StackedColumn ? stack[i] : 0, to = from + point.YValues[0];
                    float x = plot.Left + slot * (i + 0.5f);
                    line[i] = new PointF(x, Y(to));
                    if (series.ChartType == SeriesChartType.Line)
                        g.DrawString(point.Label, Font, Brushes.Black, x, Y(to) - Font.Height);
                    else
                    {
                        using (Brush brush = new SolidBrush(ColorOf(series, point, s)))
                            g.FillRectangle(brush, x - slot * 0.2f, Y(to), slot * 0.4f, Y(from) - Y(to));
                        g.DrawString(point.Label, Font, Brushes.Black, x, (Y(from) + Y(to) - Font.Height) / 2);
                    }

                    if (series.ChartType == SeriesChartType.StackedColumn)
                        stack[i] = to;
                    if (s == 0)
                    {
                        // The date under its column, turned by the label angle and ending at the axis.
                        g.TranslateTransform(x, plot.Bottom + 2);
                        g.RotateTransform(axisX.LabelStyle.Angle);
                        g.DrawString(point.AxisLabel, Font, Brushes.Black, -g.MeasureString(point.AxisLabel, Font).Width, -Font.Height / 2);
                        g.ResetTransform();
                    }
                }

                if (series.ChartType == SeriesChartType.Line && line.Length > 1)
                    using (Pen pen = new Pen(ColorOf(series, series.Points[0], s), series.BorderWidth))
                        g.DrawLines(pen, line);
            }
        }
    }
}
