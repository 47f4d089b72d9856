/*
 * Builds a line chart when the window loads, using the table from the view model. It adds a line
 * series with a tooltip built in code, a horizontal line at zero on the y axis, and a set of
 * vertical lines at fixed positions on a second x axis. The constructor sets the view model as
 * DataContext before Loaded fires, because both the Loaded handler and the tooltip read it.
 * Separately, a refresh handler moves the week chart's horizontal axis labels toward the price
 * axis zero line, and a scroll bar handler pans the first chart's horizontal zoom range.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using Infragistics.Controls;
using Infragistics.Controls.Charts;

namespace ChartInfoStrips
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        Double height = 0;
    
        public MainWindow()
        {
            InitializeComponent();
            // This must run before Loaded, because MainWindow_Loaded casts DataContext to
            // MainWindowViewModel and CreateToolTip uses it as a binding source.
            DataContext = new MainWindowViewModel();
            Loaded += MainWindow_Loaded;
        }

        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            String format = string.Empty;
            // Every read of SourceData calls LoadData and builds a new table with new random
            // values, so it is read once here and the same table is shared by the axis and the
            // series.
            DataTable SourceData = ((MainWindowViewModel)DataContext).SourceData;
            // The category axis and the series are bound to the same DefaultView, so each x label
            // lines up with the y point from the same row.
            xAxis.ItemsSource = SourceData.DefaultView;
            LineSeries series = new LineSeries();
            series.ItemsSource = SourceData.DefaultView;
            series.ValueMemberPath = "YAxis";
            series.XAxis = this.xAxis;
            series.YAxis = this.yAxis;
            series.MarkerType = MarkerType.None;
            series.Title = "My Line Series";
            // The format is fixed here from the checkbox state at load time; the tooltip's trigger
            // later switches to the percent form if the flag becomes false.
            if (((MainWindowViewModel)DataContext).NumericFormatIsChecked)
                format = "{0:N2}";
            else
                format = "{0:N2}%";
            
            series.ToolTip = CreateToolTip(format);
            xamDataChart1.Series.Add(series);


            // A value overlay on yAxis at 0 draws a thin black horizontal reference line at zero,
            // and it is hidden from the legend.
            var zeroOverlay = new ValueOverlay() { Axis = this.yAxis, Value = 0 };
            zeroOverlay.Thickness = 0.75;
            zeroOverlay.Brush = new SolidColorBrush(Colors.Black);
            zeroOverlay.LegendItemVisibility = System.Windows.Visibility.Collapsed;
            xamDataChart1.Series.Add(zeroOverlay);
            // Each CreateOverlay value is a position on hiddenYearXAxis, so each call draws one
            // vertical line on the plot.
            xamDataChart1.Series.Add(CreateOverlay(13));

            xamDataChart1.Series.Add(CreateOverlay(33));
            xamDataChart1.Series.Add(CreateOverlay(52));
            xamDataChart1.Series.Add(CreateOverlay(74));
            xamDataChart1.Series.Add(CreateOverlay(95));
            xamDataChart1.Series.Add(CreateOverlay(116));
            xamDataChart1.Series.Add(CreateOverlay(137));
            xamDataChart1.Series.Add(CreateOverlay(158));
            xamDataChart1.Series.Add(CreateOverlay(180));
            xamDataChart1.Series.Add(CreateOverlay(201));
            xamDataChart1.Series.Add(CreateOverlay(223));
            xamDataChart1.Series.Add(CreateOverlay(244));
        }

        /// <summary>
        /// The default value of 0 gives a line at the start of hiddenYearXAxis; each call returns a
        /// new black overlay, 0.75 thick, that is kept out of the legend.
        /// </summary>
        private ValueOverlay CreateOverlay(int value = 0)
        {
            var overlay = new ValueOverlay() { Axis = this.hiddenYearXAxis, Value = value };
            overlay.Thickness = 0.75;
            overlay.LegendItemVisibility = System.Windows.Visibility.Collapsed;
            overlay.Brush = new SolidColorBrush(Colors.Black);
            return overlay;
        }

        /// <summary>
        /// The tooltip is a 2x2 grid with auto-sized columns: the x label and value go in row 0,
        /// and the y label and value go in row 1. Its bindings go through Item to reach the XAxis
        /// and YAxis columns of the row under the pointer.
        /// </summary>
        private object CreateToolTip(String format)
        {
            // create a grid to act as the root for the tooltip
            var grid = new Grid();
            var rowDef1 = new RowDefinition() { Height = GridLength.Auto };
            grid.RowDefinitions.Add(rowDef1);
            var rowDef2 = new RowDefinition();
            grid.RowDefinitions.Add(rowDef2);
            var colDef1 = new ColumnDefinition() { Width = GridLength.Auto };
            grid.ColumnDefinitions.Add(colDef1);
            var colDef2 = new ColumnDefinition() { Width = GridLength.Auto };
            grid.ColumnDefinitions.Add(colDef2);
            // The border has only a bottom edge, spans both columns of row 0, and has opacity 0.1,
            // so it forms a faint divider under the x row.
            var border = new Border()
            {
                BorderBrush = System.Windows.Media.Brushes.Gray,
                BorderThickness = new Thickness(0, 0, 0, 1),
                Opacity = 0.1
            };
            Grid.SetRow(border, 0);
            Grid.SetColumn(border, 0);
            Grid.SetRowSpan(border, 1);
            Grid.SetColumnSpan(border, 2);
            grid.Children.Add(border);

            var xLabel = new TextBlock() { Text = "XAxis:" };
            Grid.SetRow(xLabel, 0);
            Grid.SetColumn(xLabel, 0);
            grid.Children.Add(xLabel);

            var xvalue = new TextBlock();
            var xbinding = new Binding("Item.XAxis");
            xvalue.SetBinding(TextBlock.TextProperty, xbinding);
            Grid.SetRow(xvalue, 0);
            // The value shares column 0 with its label and spans both columns; the left margin of
            // 35 pushes the text past the label instead of placing it in column 1.
            Grid.SetColumn(xvalue, 0);
            Grid.SetColumnSpan(xvalue, 2);
            xvalue.Margin = new Thickness(35, 1, 5, 1);
            grid.Children.Add(xvalue);

            var yLabel = new TextBlock() { Text = "YAxis: " };
            Grid.SetRow(yLabel, 1);
            Grid.SetColumn(yLabel, 0);
            grid.Children.Add(yLabel);
            // The trigger binds to the view model's NumericFormatIsChecked through an explicit
            // Source rather than the tooltip's own data context. While the flag is false it
            // replaces the style's Text setter with a percent format, so 0.1234 shows as "0.12"
            // when checked and as "0.12%" when unchecked.
            var trig = new DataTrigger() { Binding = new Binding("NumericFormatIsChecked") { Source = DataContext }, Value = false };
            trig.Setters.Add(new Setter() { Property = TextBlock.TextProperty, Value = new Binding("Item.YAxis") { StringFormat = "{0:N2}%" } });

            var sty = new Style(typeof(TextBlock));
            sty.Setters.Add(new Setter(TextBlock.TextProperty, new Binding("Item.YAxis") { StringFormat = format }));
            sty.Triggers.Add(trig);

            // Text comes from the style instead of a local value, because a locally set Text would
            // override both the style setter and the trigger.
            var yvalue = new TextBlock() { Style = sty };
            Grid.SetRow(yvalue, 1);
            Grid.SetColumn(yvalue, 0);
            Grid.SetColumnSpan(yvalue, 2);
            yvalue.Margin = new Thickness(35, 0, 5, 0);
            grid.Children.Add(yvalue);

            return grid;

        }
    

        /// <summary>
        /// The label panel is searched for only after chtWeek has a series whose RootCanvas exists,
        /// because the callback reads that canvas's height.
        /// </summary>
        private void xamDataChart_RefreshCompleted(object sender, EventArgs e)
        {
            if (chtWeek.Series.Any())
            {
                var firstSeries = chtWeek.Series[0];
                if (firstSeries.RootCanvas != null)
                {
                    Infragistics.Windows.Utilities.GetDescendantFromType<HorizontalAxisLabelPanel>(chtWeek, false, SearchHorizontalAxisCallback);
                }
            }        
        }

        /// <summary>
        /// ScaleValue(0) gives the pixel y of value zero on PriceYAxis, so remainHeight is the
        /// distance from the zero line to the bottom of the plot. For example, with a plot height
        /// of 300 and zero at 200, remainHeight is 100. If a 20-high panel fits in that gap, the
        /// labels move to InsideBottom and the panel is lifted by 80.
        /// </summary>
        private bool SearchHorizontalAxisCallback(HorizontalAxisLabelPanel dependencyObject)
        {
            var firstSeries = chtWeek.Series[0];
            if (firstSeries.RootCanvas != null)
            {
                    var zeroPoint = PriceYAxis.ScaleValue(0);

                    var remainHeight = (firstSeries.RootCanvas.ActualHeight - zeroPoint);
                    if (remainHeight > dependencyObject.ActualHeight)
                    {
                        PriceXAxis.LabelSettings.Location = AxisLabelsLocation.InsideBottom;
                        remainHeight -= dependencyObject.ActualHeight;
                    }

                    dependencyObject.RenderTransform = new TranslateTransform(0, -remainHeight);

            }
            return false;
        }

        private void HorizontalScroll_Scroll(object sender, ScrollEventArgs e)
        {
            // The scroll value and the current horizontal window scale are turned into a zoombar
            // range, so moving the scroll bar pans the chart's visible window.
            xamDataChart1.HorizontalZoombar.Range.FromScaleScroll(xamDataChart1.WindowScaleHorizontal, HorizontalScroll.Value);
        }        
    }
}
