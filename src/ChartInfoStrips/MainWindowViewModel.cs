/*
 * Supplies the chart data tables and the bound settings. SourceData builds a new table on every
 * read by pairing each Label in an XML metadata file with a random value. DaysOfWeek builds five
 * day rows with random values and, as a side effect, sets the week axis maximum, minimum and
 * interval, which raises change notifications. Each property setter raises PropertyChanged only
 * when the value actually differs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;

namespace ChartInfoStrips
{
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starting as true means the tooltip begins with the plain N2 format and no percent sign.
        /// </summary>
        private Boolean _numericFormatIsChecked = true;
        List<String> workingDays = new List<string>() { "Mon", "Tue", "Wed", "Thr", "Fri" };
        private double weekMaximumValue;
        private double weekMinimumValue;
        private double weekInterval;
        /// <summary>
        /// This maximum, together with WeekMinimumValue and WeekInterval, is written only by the
        /// DaysOfWeek getter, and the equality checks keep repeated equal values from notifying
        /// again.
        /// </summary>
        public System.Double WeekMaximumValue
        {
            get
            {
                return weekMaximumValue;
            }
            set
            {
                if (weekMaximumValue != value)
                {
                    weekMaximumValue = value;
                    this.OnPropertyChanged("WeekMaximumValue");
                }
            }
        }
        public System.Double WeekMinimumValue
        {
            get
            {
                return weekMinimumValue;
            }
            set
            {
                if (weekMinimumValue != value)
                {
                    weekMinimumValue = value;
                    this.OnPropertyChanged("WeekMinimumValue");
                }
            }
        }
        public System.Double WeekInterval
        {
            get
            {
                return weekInterval;
            }
            set
            {
                if (weekInterval != value)
                {
                    weekInterval = value;
                    this.OnPropertyChanged("WeekInterval");
                }
            }
        }

        public Boolean NumericFormatIsChecked
        {
            get
            {
                return _numericFormatIsChecked;
            }
            set
            {
                if (_numericFormatIsChecked != value)
                {
                    this._numericFormatIsChecked = value;
                    this.OnPropertyChanged("NumericFormatIsChecked");
                }
            }
        }

        /// <summary>
        /// There is no caching: each read calls LoadData, which reads the file again and returns
        /// different random values.
        /// </summary>
        public DataTable SourceData
        {
            get
            {
                return LoadData();
            }
        }
        /// <summary>
        /// Every read makes a new Random and new values, then recomputes the week bounds from them.
        /// </summary>
        public DataTable DaysOfWeek
        {
            get
            {
                DataTable table = new DataTable();
                table.Columns.Add("Name", typeof(String));
                table.Columns.Add("Value", typeof(Double));
                Random random = new Random();
                foreach (var day in workingDays)
                {
                    // Next(2, 500) returns an int from 2 to 499, which the Double column stores as
                    // a double, so the casts in Max and Min succeed.
                    table.Rows.Add(new object[] { day, random.Next(2, 500) });
                }

                // Max and Min throw on an empty sequence; this guard skips the bounds update when
                // there are no rows.
                if (table.Rows.Count > 0)
                {
                    var max = Math.Ceiling(table.AsEnumerable().Where(v => !Object.Equals(v["Value"], Double.NaN)).Max(v => (double)v["Value"]));
                    var min = Math.Ceiling(table.AsEnumerable().Where(v => !Object.Equals(v["Value"], Double.NaN))
                                                    .Min(v => (double)v["Value"]));
                    WeekMaximumValue = max;
                    // For values 37, 120, 480, 5 and 250, the maximum is 480 and the minimum is
                    // set to 4, one below the lowest value, and the interval is Ceiling(475 / 10)
                    // = 48.
                    WeekMinimumValue = min - 1;
                    WeekInterval = Math.Ceiling((max - min) / 10);
                }
                return table;
            }
        }
        #region Private Accessors

        private DataTable LoadData()
        {
            DataTable Source = new DataTable();

            Source.Columns.Add("XAxis", typeof(String));
            Source.Columns.Add("YAxis", typeof(Double));

            Random random = new Random();
            Double max = 0.2, min = -0.1;

            string baseFolder = AppDomain.CurrentDomain.BaseDirectory;
            // Removing "\bin\Debug\" from the base directory points at the project folder when run
            // from a Debug build; under any other folder the path stays the same.
            string applicationDirectory = baseFolder.Replace("\\bin\\Debug\\", string.Empty);
            DataSet data = new DataSet();
            data.ReadXml(applicationDirectory + "\\MetaData\\DaysOfYearMetaData.xml");
            var metaData = data.Tables[0];
            foreach (DataRow metaInfo in metaData.Rows)
            {
                // NextDouble is in [0, 1), and scaling it by max - min = 0.3 and adding -0.1 gives
                // a value in [-0.1, 0.2); for example, 0.5 gives 0.05.
                Source.Rows.Add(new object[] { metaInfo["Label"], (random.NextDouble() * (max - min)) + min });
            }

            return Source;
        }
        #endregion
        #region INotifyPropertyChanged Members

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Copying the handler to a local means a subscriber removed between the null check and
            // the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
