/*
 * Tests MainWindowViewModel in three ways. SourceData must hold one row per day listed in the
 * shipped DaysOfYearMetaData.xml. Reading DaysOfWeek must set the week axis bounds and interval
 * and notify them. NumericFormatIsChecked must notify only on a real change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ChartInfoStrips.Tests
{
    public class MainWindowViewModelTests
    {
        [Fact]
        public void SourceDataHasOneRowPerDayOfTheShippedMetaData()
        {
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MetaData", "DaysOfYearMetaData.xml");
            // LoadData's path: on Linux its backslashes are part of one file name beside the tests
            string loaded = AppDomain.CurrentDomain.BaseDirectory + "\\MetaData\\DaysOfYearMetaData.xml";
            // The copy is made only when the file is absent, so later runs reuse the first copy;
            // on Windows both strings name the same file and nothing is copied.
            if (!File.Exists(loaded))
            {
                File.Copy(shipped, loaded);
            }
            var labels = XDocument.Load(shipped).Root.Elements().Select(day => (string)day.Attribute("Label")).ToList();

            DataTable source = new MainWindowViewModel().SourceData;

            Assert.Equal(labels, source.AsEnumerable().Select(row => (string)row["XAxis"]));
            // Every generated value must lie from -0.1 inclusive up to 0.2 exclusive.
            Assert.All(source.AsEnumerable().Select(row => (double)row["YAxis"]), value => Assert.True(value >= -0.1 && value < 0.2));
        }

        [Fact]
        public void DaysOfWeekSetsTheWeekAxisFromTheLargestAndSmallestValue()
        {
            var viewModel = new MainWindowViewModel();
            var raised = new List<string>();
            viewModel.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            // Nothing but this read comes before the checks on raised, so the test needs the read
            // itself to set and announce the three week properties.
            DataTable week = viewModel.DaysOfWeek;

            Assert.Equal(new[] { "Mon", "Tue", "Wed", "Thr", "Fri" }, week.AsEnumerable().Select(row => (string)row["Name"]));
            var values = week.AsEnumerable().Select(row => (double)row["Value"]).ToList();
            Assert.All(values, value => Assert.InRange(value, 2, 499));
            // With values from 2 to 499, the expected maximum is 499, the minimum 1 and the
            // interval Math.Ceiling(497 / 10) = 50.
            Assert.Equal(values.Max(), viewModel.WeekMaximumValue);
            Assert.Equal(values.Min() - 1, viewModel.WeekMinimumValue);
            Assert.Equal(Math.Ceiling((values.Max() - values.Min()) / 10), viewModel.WeekInterval);
            Assert.Contains("WeekMaximumValue", raised);
            Assert.Contains("WeekMinimumValue", raised);
            Assert.Contains("WeekInterval", raised);
        }

        [Fact]
        public void NumericFormatIsCheckedRaisesPropertyChangedOnlyWhenItChanges()
        {
            var viewModel = new MainWindowViewModel();
            var raised = new List<string>();
            viewModel.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            Assert.True(viewModel.NumericFormatIsChecked);
            viewModel.NumericFormatIsChecked = false;
            Assert.Equal(new[] { "NumericFormatIsChecked" }, raised);
            // Setting the same value again must raise nothing, so the list still holds one name.
            viewModel.NumericFormatIsChecked = false;
            Assert.Single(raised);
        }
    }
}
