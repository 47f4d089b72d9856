// Stand-in for the Infragistics chart controls (Infragistics.Controls), which no registry serves here.
// It draws nothing: it holds only the members that ChartInfoStrips' window uses, so that the window builds and runs.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Charts")]

namespace Infragistics.Controls
{
    public enum DockEdge
    {
        InsideRight
    }

    /// <summary>
    /// Edge and VerticalDockAlignment are never applied here, so children lay out as in a Grid;
    /// Infragistics' XamDock docks them by Edge.
    /// </summary>
    public class XamDock : Grid
    {
        public static readonly DependencyProperty EdgeProperty =
            DependencyProperty.RegisterAttached("Edge", typeof(DockEdge), typeof(XamDock));

        public static readonly DependencyProperty VerticalDockAlignmentProperty =
            DependencyProperty.RegisterAttached("VerticalDockAlignment", typeof(VerticalAlignment), typeof(XamDock));

        public static DockEdge GetEdge(DependencyObject element)
        {
            return (DockEdge)element.GetValue(EdgeProperty);
        }

        public static void SetEdge(DependencyObject element, DockEdge value)
        {
            element.SetValue(EdgeProperty, value);
        }

        public static VerticalAlignment GetVerticalDockAlignment(DependencyObject element)
        {
            return (VerticalAlignment)element.GetValue(VerticalDockAlignmentProperty);
        }

        public static void SetVerticalDockAlignment(DependencyObject element, VerticalAlignment value)
        {
            element.SetValue(VerticalDockAlignmentProperty, value);
        }
    }

    public class XamZoombar
    {
        public XamZoombar()
        {
            Range = new Range();
        }

        public Range Range { get; set; }
    }

    public class Range
    {
        public double Minimum { get; set; }

        public double Maximum { get; set; }

        /// <summary>
        /// Sets the visible window of width scale at position scroll, both from 0 to 1.
        /// </summary>
        public void FromScaleScroll(double scale, double scroll)
        {
            Minimum = scroll * (1 - scale);
            Maximum = Minimum + scale;
        }
    }
}
