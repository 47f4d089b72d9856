// Stand-in for the Infragistics chart controls (Infragistics.Windows), which no registry serves here.
// It holds only the members that ChartInfoStrips' window uses.
using System;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows
{
    public static class Utilities
    {
        /// <summary>
        /// Walks the visual tree below element depth first and returns the first T for which callback returns true, else null.
        /// includeElement says whether element itself is tried too.
        /// </summary>
        public static T GetDescendantFromType<T>(DependencyObject element, bool includeElement, Func<T, bool> callback)
            where T : DependencyObject
        {
            var found = element as T;
            if (includeElement && found != null && callback(found))
            {
                return found;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                found = GetDescendantFromType(VisualTreeHelper.GetChild(element, i), true, callback);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
