// Stand-in for System.Windows.Forms.DataVisualization.Charting, which Mono does not implement
// (Chart.BeginInit throws NotImplementedException). It holds only the members the report forms
// call; Printing.PrintPaint draws the titles and the column or pie chart of the points, handing
// the drawing to ZedGraph.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Column, Pie }

    public class ChartArea3DStyle
    {
        public bool Enable3D;
    }

    public class ChartArea
    {
        public string Name;
        public ChartArea3DStyle Area3DStyle = new ChartArea3DStyle();
    }

    public class Legend
    {
        public string Name;
    }

    public class ChartAreaCollection : List<ChartArea>
    {
        public ChartArea this[string name]
        {
            get { return this.First(a => a.Name == name); }
        }
    }

    public class DataPoint
    {
        public string XValue;
        public double YValue;
    }

    public class DataPointCollection : List<DataPoint>
    {
        /// <summary>y may be a number or a number in a string.</summary>
        public DataPoint AddXY(object xValue, object yValue)
        {
            DataPoint p = new DataPoint { XValue = Convert.ToString(xValue), YValue = Convert.ToDouble(yValue) };
            Add(p);
            return p;
        }
    }

    public class Series
    {
        public string Name;
        public string ChartArea;
        public string Legend;
        public string Label;
        public SeriesChartType ChartType = SeriesChartType.Column;
        public DataPointCollection Points = new DataPointCollection();
        private Dictionary<string, string> custom = new Dictionary<string, string>();

        public Series() { }

        public Series(string name) { Name = name; }

        public string this[string name]
        {
            get { string v; return custom.TryGetValue(name, out v) ? v : null; }
            set { custom[name] = value; }
        }
    }

    public class PrintingManager
    {
        private Chart chart;

        internal PrintingManager(Chart chart) { this.chart = chart; }

        /// <summary>Draws the chart into position, in the graphics' current units.</summary>
        public void PrintPaint(Graphics graphics, Rectangle position)
        {
            // Unlike the library, which draws each chart area with its own settings, this ignores
            // ChartAreas and Area3DStyle and draws every series that is not a pie as plain
            // columns.
            GraphPane pane = new GraphPane(position, string.Join("\n", chart.Titles), "", "");
            pane.Legend.IsVisible = chart.Legends.Count > 0;
            pane.Border.IsVisible = false;
            Color[] colors = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Teal, Color.IndianRed, Color.OliveDrab };
            int c = 0;
            foreach (Series s in chart.Series)
            {
                if (s.ChartType == SeriesChartType.Pie)
                {
                    foreach (DataPoint p in s.Points)
                    {
                        string label = (s.Label ?? "#VALX").Replace("#VALX", p.XValue).Replace("#VALY", p.YValue.ToString("0.00", CultureInfo.CurrentCulture));
                        PieItem slice = pane.AddPieSlice(p.YValue, colors[c++ % colors.Length], 0, label);
                        slice.LabelType = PieLabelType.Name;
                    }
                }
                else
                {
                    pane.XAxis.Type = AxisType.Text;
                    pane.XAxis.Scale.TextLabels = s.Points.Select(p => p.XValue).ToArray();
                    pane.AddBar(s.Name, null, s.Points.Select(p => p.YValue).ToArray(), colors[c++ % colors.Length]);
                }
            }
            pane.AxisChange(graphics);
            pane.Draw(graphics);
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        public ChartAreaCollection ChartAreas = new ChartAreaCollection();
        public List<Legend> Legends = new List<Legend>();
        public List<Series> Series = new List<Series>();
        public List<string> Titles = new List<string>();
        public PrintingManager Printing;

        public Chart() { Printing = new PrintingManager(this); }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>
        /// Does nothing here, whereas the library resets the automatically calculated values, such
        /// as axis scales, so they are computed again.
        /// </summary>
        public void ResetAutoValues() { }
    }
}
