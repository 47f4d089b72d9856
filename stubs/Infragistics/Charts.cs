// Stand-in for the Infragistics chart controls (Infragistics.Controls.Charts), which no registry serves here.
// It draws nothing: a chart is a Grid that holds its axes, its series' canvases and its axis label panel,
// with only the members that ChartInfoStrips' window uses, so that the window's own code runs.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Infragistics.Controls.Charts
{
    public enum AxisLabelsLocation
    {
        InsideBottom
    }

    public enum MarkerType
    {
        None
    }

    public class XamDataChart : Grid
    {
        public static readonly DependencyProperty LegendProperty =
            DependencyProperty.Register("Legend", typeof(Legend), typeof(XamDataChart));

        public XamDataChart()
        {
            Axes = new ObservableCollection<Axis>();
            Series = new ObservableCollection<Series>();
            HorizontalZoombar = new XamZoombar();
            WindowScaleHorizontal = 1;
            Axes.CollectionChanged += Axes_CollectionChanged;
            Series.CollectionChanged += Series_CollectionChanged;
            Children.Add(new HorizontalAxisLabelPanel() { VerticalAlignment = VerticalAlignment.Bottom });
            // RefreshCompleted fires here only when the chart's size changes, while the real chart
            // raises it after each refresh of its plot.
            SizeChanged += (sender, e) => RefreshCompleted?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler RefreshCompleted;

        public ObservableCollection<Axis> Axes { get; }

        public ObservableCollection<Series> Series { get; }

        public XamZoombar HorizontalZoombar { get; }

        public double WindowScaleHorizontal { get; set; }

        public Legend Legend
        {
            get { return (Legend)GetValue(LegendProperty); }
            set { SetValue(LegendProperty, value); }
        }

        /// <summary>
        /// Only added axes are handled: an axis removed from Axes stays among the Grid's children
        /// in this stub, whereas the real chart takes it off.
        /// </summary>
        void Axes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (Axis axis in e.NewItems ?? new Axis[0])
            {
                Children.Add(axis);
            }
        }

        /// <summary>
        /// Removed series are ignored too, and nothing is ever drawn on a series' canvas, unlike
        /// the real chart, which plots each series' data and drops removed ones.
        /// </summary>
        void Series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (Series series in e.NewItems ?? new Series[0])
            {
                // the series joins the chart's logical tree for its bindings, its canvas joins the visual tree
                AddLogicalChild(series);
                Children.Add(series.RootCanvas);
            }
        }
    }

    public class Legend : Control
    {
    }

    public class HorizontalAxisLabelPanel : Panel
    {
    }

    public class AxisLabelSettings
    {
        public Visibility Visibility { get; set; }

        public AxisLabelsLocation Location { get; set; }
    }

    public class Axis : FrameworkElement
    {
        public Axis()
        {
            LabelSettings = new AxisLabelSettings();
        }

        public AxisLabelSettings LabelSettings { get; set; }
    }

    public class CategoryXAxis : Axis
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(CategoryXAxis));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string Label { get; set; }
    }

    public class NumericAxis : Axis
    {
        public static readonly DependencyProperty MinimumValueProperty =
            DependencyProperty.Register("MinimumValue", typeof(double), typeof(NumericAxis));

        public static readonly DependencyProperty MaximumValueProperty =
            DependencyProperty.Register("MaximumValue", typeof(double), typeof(NumericAxis));

        public double MinimumValue
        {
            get { return (double)GetValue(MinimumValueProperty); }
            set { SetValue(MinimumValueProperty, value); }
        }

        public double MaximumValue
        {
            get { return (double)GetValue(MaximumValueProperty); }
            set { SetValue(MaximumValueProperty, value); }
        }
    }

    public class NumericXAxis : NumericAxis
    {
    }

    public class NumericYAxis : NumericAxis
    {
        public static readonly DependencyProperty IntervalProperty =
            DependencyProperty.Register("Interval", typeof(double), typeof(NumericYAxis));

        public double Interval
        {
            get { return (double)GetValue(IntervalProperty); }
            set { SetValue(IntervalProperty, value); }
        }

        /// <summary>
        /// The value's offset in pixels from the axis' top: MaximumValue at 0, MinimumValue at ActualHeight.
        /// </summary>
        public double ScaleValue(double value)
        {
            return (MaximumValue - value) / (MaximumValue - MinimumValue) * ActualHeight;
        }
    }

    public class Series : FrameworkElement
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(Series));

        public static readonly DependencyProperty XAxisProperty =
            DependencyProperty.Register("XAxis", typeof(Axis), typeof(Series));

        public static readonly DependencyProperty YAxisProperty =
            DependencyProperty.Register("YAxis", typeof(Axis), typeof(Series));

        public Series()
        {
            RootCanvas = new Canvas();
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public Axis XAxis
        {
            get { return (Axis)GetValue(XAxisProperty); }
            set { SetValue(XAxisProperty, value); }
        }

        public Axis YAxis
        {
            get { return (Axis)GetValue(YAxisProperty); }
            set { SetValue(YAxisProperty, value); }
        }

        public string ValueMemberPath { get; set; }

        public object Title { get; set; }

        public Brush Brush { get; set; }

        public double Thickness { get; set; }

        public Visibility LegendItemVisibility { get; set; }

        public Canvas RootCanvas { get; }
    }

    public class LineSeries : Series
    {
        public MarkerType MarkerType { get; set; }
    }

    public class ColumnSeries : Series
    {
    }

    public class ValueOverlay : Series
    {
        public Axis Axis { get; set; }

        public double Value { get; set; }
    }
}
