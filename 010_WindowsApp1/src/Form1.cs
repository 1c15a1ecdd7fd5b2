using Microsoft.VisualBasic.CompilerServices;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace WindowsApp1
{
    public partial class Form1 : Form
    {
        private int nMaxUsers;

        public Form1()
        {
            // Load is wired before InitializeComponent, so Form1_Load runs after the controls
            // exist.
            base.Load += this.Form1_Load;
            this.nMaxUsers = 0;
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public void Form1_Load(object sender, EventArgs e)
        {
            // The app exits at startup when any expected file is missing, whether under bin or
            // among the exe files found below the startup folder.
            if (Directory.GetFiles(Application.StartupPath + "/bin", "actcadnlslog.dat", SearchOption.AllDirectories).ToList().Count == 0)
            {
                ProjectData.EndApp();
            }

            List<string> list = Directory.GetFiles(Application.StartupPath, "*.exe", SearchOption.AllDirectories).ToList();
            if (list.Count == 0)
            {
                ProjectData.EndApp();
            }

            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            bool flag4 = false;
            foreach (string item in list)
            {
                if (item.ToLower().Contains("elmeto_network_license_manager.exe"))
                {
                    flag = true;
                    continue;
                }

                if (item.ToLower().Contains("elmeto_network_license_server.exe"))
                {
                    flag2 = true;
                    continue;
                }

                if (item.ToLower().Contains("elmeto_nls_log.exe"))
                {
                    flag3 = true;
                    continue;
                }

                // Either framework.exe or actcadfeedback.exe sets the same flag, so one of the two
                // is enough.
                if (item.ToLower().Contains("framework.exe"))
                {
                    flag4 = true;
                    continue;
                }

                if (item.ToLower().Contains("actcadfeedback.exe"))
                {
                    flag4 = true;
                }
            }

            // Non-short-circuit & is used here, but all flags are plain bools, so the result is
            // the same as with &&.
            if (!(flag & flag2 & flag3 & flag4))
            {
                ProjectData.EndApp();
            }

            // The default range runs from 90 days ago to yesterday, which satisfies the end-date
            // rule in Button2_Click.
            DateTimePicker1.Value = DateTime.Now.AddDays(-90.0).Date;
            DateTimePicker2.Value = DateTime.Now.AddDays(-1.0).Date;
            ComboBox1.Items.Add("Bar Chart");
            ComboBox1.Items.Add("Pie Chart");
            ComboBox1.Items.Add("Line Chart");
            ComboBox1.SelectedIndex = 0;
            ComboBox2.Items.Add("Users");
            ComboBox2.Items.Add("Hours");
            ComboBox2.SelectedIndex = 0;
            ComboBox3.Items.Add("Days");
            ComboBox3.Items.Add("Specific Day");
            ComboBox3.SelectedIndex = 0;
            // The Days/Specific Day choice only applies to pie charts, and
            // ComboBox1_SelectedIndexChanged enables it when Pie is picked.
            ComboBox3.Enabled = false;
            DateTimePicker2.Enabled = true;
        }

        public void Button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Text Files (.txt)|*.txt|All Files (.*)|*.*",
                Title = "Select a Text File"
            };
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                TextBox1.Text = openFileDialog.FileName;
            }
        }

        public void Button2_Click(object sender, EventArgs e)
        {
            // The end date must be before today, so a day that is still running is never charted.
            if (DateTime.Compare(DateTimePicker2.Value, DateTime.Now.Date) >= 0)
            {
                MessageBox.Show("The selected end date must be earlier than today's date.", "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                string filePath = TextBox1.Text;
                if (!File.Exists(filePath))
                {
                    MessageBox.Show("File not found!");
                    return;
                }

                string[] array = File.ReadAllLines(filePath);
                List<LogEntry> entries = new List<LogEntry>();
                string[] array2 = array;
                int i = 0;
                while (i < array2.Length)
                {
                    // A line is kept only when "--->" splits it into exactly four parts: date,
                    // time, desktop name and action.
                    string[] array3 = array2[i].Split(new string[1] { "--->" }, StringSplitOptions.None);
                    if (array3.Length == 4)
                    {
                        LogEntry logEntry = new LogEntry();
                        string s = array3[0].Trim();
                        string text = array3[1].Trim();
                        // The date must be exactly dd-MM-yyyy. The time must parse as a TimeSpan.
                        // A line that fails either test is skipped without any message.
                        if (DateTime.TryParseExact(s, "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result) && TimeSpan.TryParse(text, out TimeSpan result2))
                        {
                            // The date and time parts are joined into one timestamp, e.g.
                            // 05-03-2024 and 14:20:00 give 5 Mar 2024 14:20.
                            logEntry.Dat = result.Date.Add(result2);
                            logEntry.DesktopName = array3[2].Trim();
                            logEntry.Action = array3[3].Trim();
                            entries.Add(logEntry);
                        }
                    }

                    checked { ++i; }
                }

                DateTime startDate = DateTimePicker1.Value;
                // Adding one day and then taking away one tick makes the bound inclusive of the
                // whole end day, with no entry from the next midnight.
                DateTime endDate = DateTimePicker2.Value.Date.AddDays(1.0).AddTicks(-1L);
                // Entries keep a start at or after DateTimePicker1.Value, and that value has no
                // time trimmed, so a start picked at noon drops the morning of that day. The end
                // is widened to the last tick of the end day, e.g. an end date of 10-Mar-2024
                // gives 10-Mar-2024 23:59:59.9999999, so every entry on that day is kept.
                List<LogEntry> entries2 = entries.Where(entry => DateTime.Compare(entry.Dat, startDate) >= 0 & DateTime.Compare(entry.Dat, endDate) <= 0).ToList();
                // The selected metric decides the calculation. Hours are converted to doubles in
                // TotalHours, so 90 minutes becomes 1.5.
                if (Operators.CompareString(ComboBox2.SelectedItem.ToString(), "Hours", TextCompare: false) == 0)
                {
                    Dictionary<DateTime, TimeSpan> dictionary = CalculateHours(entries2, startDate, endDate);
                    DrawChart(dictionary.ToDictionary(k => k.Key, k => Convert.ToDouble(k.Value.TotalHours)));
                    return;
                }

                if (Operators.CompareString(ComboBox2.SelectedItem.ToString(), "Users", TextCompare: false) == 0)
                {
                    Dictionary<DateTime, int> dictionary2 = CalculateUsers(entries2);
                    Dictionary<DateTime, double> data = new Dictionary<DateTime, double>();
                    foreach (KeyValuePair<DateTime, int> item in dictionary2)
                    {
                        data[item.Key] = Convert.ToDouble(item.Value);
                    }

                    DrawChart(data);
                }
            }
        }

        /// <summary>
        /// Sums Started-to-Ended time per desktop within each calendar day. A Started and its Ended
        /// must fall on the same day to count, because pairing is reset for each day group.
        /// Example: Started 09:00 and Ended 11:30 on one desktop add 2.5 hours to that day.
        /// </summary>
        public Dictionary<DateTime, TimeSpan> CalculateHours(List<LogEntry> entries, DateTime startDate, DateTime endDate)
        {
            Dictionary<DateTime, TimeSpan> dictionary = new Dictionary<DateTime, TimeSpan>();
            foreach (IGrouping<DateTime, LogEntry> item in from entry in entries
                                                           group entry by entry.Dat.Date)
            {
                DateTime key = item.Key;
                // The day key is midnight, so it is compared with startDate as a date. If
                // startDate carries a time of day, the first day's key is earlier than startDate
                // and that day is skipped here.
                if (DateTime.Compare(key, startDate) >= 0 && DateTime.Compare(key, endDate) <= 0)
                {
                    Dictionary<string, DateTime> dictionary2 = new Dictionary<string, DateTime>();
                    foreach (LogEntry item2 in item)
                    {
                        if (Operators.CompareString(item2.Action, "Started", TextCompare: false) == 0)
                        {
                            // Only the first Started is kept while one is open, so a repeated
                            // Started does not move the start time later.
                            if (!dictionary2.ContainsKey(item2.DesktopName))
                            {
                                dictionary2[item2.DesktopName] = item2.Dat;
                            }

                            continue;
                        }

                        // An Ended with no open Started on that desktop is ignored.
                        if (Operators.CompareString(item2.Action, "Ended", TextCompare: false) != 0 || !dictionary2.ContainsKey(item2.DesktopName))
                        {
                            continue;
                        }

                        DateTime dateTime = dictionary2[item2.DesktopName];
                        DateTime dat = item2.Dat;
                        // An Ended that is not later than its Started adds no time, but it still
                        // closes the open session below.
                        if (DateTime.Compare(dat, dateTime) > 0)
                        {
                            TimeSpan value = dat - dateTime;
                            if (dictionary.ContainsKey(key))
                            {
                                Dictionary<DateTime, TimeSpan> dictionary3 = dictionary;
                                Dictionary<DateTime, TimeSpan> dictionary4 = dictionary3;
                                DateTime key2 = key;
                                DateTime key3 = key2;
                                dictionary4[key2] = dictionary3[key3] + value;
                            }
                            else
                            {
                                dictionary[key] = value;
                            }
                        }

                        // Removing the open start after each Ended lets the next Started on the
                        // same desktop begin a new session.
                        dictionary2.Remove(item2.DesktopName);
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Counts distinct desktop names per calendar day, whatever the Action is. It also raises
        /// nMaxUsers and TextBox2 to the largest daily count seen. That value is never lowered, so
        /// it carries over between refreshes.
        /// </summary>
        public Dictionary<DateTime, int> CalculateUsers(List<LogEntry> entries)
        {
            Dictionary<DateTime, int> dictionary = new Dictionary<DateTime, int>();
            IEnumerable<IGrouping<DateTime, LogEntry>> enumerable = from e in entries
                                                                    group e by e.Dat.Date;
            using (IEnumerator<IGrouping<DateTime, LogEntry>> enumerator = enumerable.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IGrouping<DateTime, LogEntry> current = enumerator.Current;
                    IEnumerable<string> source = (from e in current
                                                  select e.DesktopName).Distinct();
                    dictionary[current.Key] = source.Count();
                    if (source.Count() > nMaxUsers)
                    {
                        nMaxUsers = source.Count();
                        // Writing into TextBox2 overwrites the licence count typed by the user.
                        // DrawChart then uses it as the total for the Remaining bars and for the Y
                        // axis maximum.
                        TextBox2.Text = nMaxUsers.ToString();
                    }
                }
            }

            return dictionary;
        }

        public void DrawChart(Dictionary<DateTime, double> data)
        {
            string left = ComboBox1.SelectedItem.ToString();
            bool flag = Operators.CompareString(ComboBox2.SelectedItem.ToString(), "Users", TextCompare: false) == 0;
            string text = "User Count";
            string text2 = "Remaining";
            Chart1.Series.Clear();
            Chart1.ChartAreas.Clear();
            // The chart areas are rebuilt on each draw, so the later lookups of "MainArea" and
            // ChartAreas[0] refer to the same area.
            Chart1.ChartAreas.Add("MainArea");
            if (Operators.CompareString(left, "Bar Chart", TextCompare: false) == 0)
            {
                Series series = new Series(text);
                Series series2 = new Series(text2);
                if (flag)
                {
                    // The two series are stacked, so each column's total height equals the licence
                    // count.
                    series.CustomProperties = "PointWidth=0.4";
                    series2.CustomProperties = "PointWidth=0.4";
                    series.ChartType = SeriesChartType.StackedColumn;
                    series.Color = Color.Green;
                    series2.ChartType = SeriesChartType.StackedColumn;
                    series2.Color = Color.Red;
                    if (data.Count == 0)
                    {
                        MessageBox.Show("Data dictionary is empty");
                        return;
                    }

                    foreach (KeyValuePair<DateTime, double> datum in data)
                    {
                        double value = datum.Value;
                        double y = Conversions.ToDouble(TextBox2.Text) - value;
                        series.Points.AddXY(datum.Key.ToShortDateString(), value);
                        series2.Points.AddXY(datum.Key.ToShortDateString(), y);
                        series.Points[checked(series.Points.Count - 1)].Label = checked((int)Math.Round(value)).ToString();
                        series2.Points[checked(series2.Points.Count - 1)].Label = checked((int)Math.Round(y)).ToString();
                    }

                    Chart1.Series.Add(series);
                    Chart1.Series.Add(series2);
                }
                else
                {
                    series.ChartType = SeriesChartType.Column;
                    series.Color = Color.Green;
                    series.CustomProperties = "PointWidth=0.4";
                    foreach (KeyValuePair<DateTime, double> datum2 in data)
                    {
                        series.Points.AddXY(datum2.Key.ToShortDateString(), datum2.Value);
                        series.Points[checked(series.Points.Count - 1)].Label = checked((int)Math.Round(datum2.Value)).ToString();
                    }

                    Chart1.Series.Add(series);
                }
            }
            else if (Operators.CompareString(left, "Pie Chart", TextCompare: false) == 0)
            {
                Series series3 = new Series(text);
                series3.ChartType = SeriesChartType.Pie;
                // Specific Day uses the start picker's date, and DateTimePicker2 is disabled in
                // that mode. Remaining users are floored at zero.
                if (flag & (Operators.CompareString(ComboBox3.SelectedItem.ToString(), "Specific Day", TextCompare: false) == 0))
                {
                    DateTime dt = DateTimePicker1.Value.Date;
                    // Only one key can match the date, so the Sum reads that day's count, or 0 if
                    // the day has no entries.
                    int num = checked((int)Math.Round(data.Where(d => DateTime.Compare(d.Key.Date, dt) == 0).Sum(d => d.Value)));
                    int num2 = checked((int)Math.Round(Math.Max(0.0, Conversions.ToDouble(TextBox2.Text) - num)));
                    DataPoint dataPoint = new DataPoint();
                    dataPoint.SetValueXY(dt.ToShortDateString(), (double)num);
                    dataPoint.Label = num.ToString();
                    dataPoint.LegendText = "User Count";
                    dataPoint.Color = Color.Green;
                    series3.Points.Add(dataPoint);
                    DataPoint dataPoint2 = new DataPoint();
                    dataPoint2.SetValueXY("Remaining Users", (double)num2);
                    dataPoint2.Label = num2.ToString();
                    dataPoint2.LegendText = "Remaining Users";
                    dataPoint2.Color = Color.Red;
                    series3.Points.Add(dataPoint2);
                    Chart1.Series.Add(series3);
                }
                else if (flag & (Operators.CompareString(ComboBox3.SelectedItem.ToString(), "Days", TextCompare: false) == 0))
                {
                    series3.Color = Color.Green;
                    foreach (KeyValuePair<DateTime, double> datum3 in data)
                    {
                        DataPoint dataPoint3 = new DataPoint();
                        dataPoint3.SetValueXY(datum3.Key.ToShortDateString(), datum3.Value);
                        dataPoint3.Label = datum3.Value.ToString();
                        dataPoint3.LegendText = datum3.Key.ToShortDateString();
                        series3.Points.Add(dataPoint3);
                    }

                    Chart1.Series.Add(series3);
                }
                else if (!flag & (Operators.CompareString(ComboBox3.SelectedItem.ToString(), "Specific Day", TextCompare: false) == 0))
                {
                    DateTime dateTime = DateTimePicker1.Value.Date;
                    double num3 = 0.0;
                    foreach (KeyValuePair<DateTime, double> datum4 in data)
                    {
                        if (DateTime.Compare(dateTime, datum4.Key.Date) == 0)
                        {
                            // The day's hours are used as they are. For example, 12 hours
                            // gives 12 here, and the remaining slice becomes 24 - 12 = 12.
                            num3 = datum4.Value;
                            break;
                        }
                    }

                    double num4 = Math.Max(0.0, 24.0 - num3);
                    DataPoint dataPoint4 = new DataPoint();
                    dataPoint4.SetValueXY("Used Hours", num3);
                    dataPoint4.Label = checked((int)Math.Round(num3)).ToString();
                    dataPoint4.LegendText = "Used Hours";
                    dataPoint4.Color = Color.Green;
                    series3.Points.Add(dataPoint4);
                    DataPoint dataPoint5 = new DataPoint();
                    dataPoint5.SetValueXY("Remaining Hours", num4);
                    dataPoint5.Label = checked((int)Math.Round(num4)).ToString();
                    dataPoint5.LegendText = "Remaining Hours";
                    dataPoint5.Color = Color.Red;
                    series3.Points.Add(dataPoint5);
                    Chart1.Series.Add(series3);
                }
                else if (!flag & (Operators.CompareString(ComboBox3.SelectedItem.ToString(), "Days", TextCompare: false) == 0))
                {
                    Series series4 = new Series("Hours Count");
                    series4.ChartType = SeriesChartType.Pie;
                    DateTime dateTime2 = DateTimePicker1.Value.Date;
                    DateTime dateTime3 = DateTimePicker2.Value.Date;
                    foreach (KeyValuePair<DateTime, double> datum5 in data)
                    {
                        DateTime date = datum5.Key.Date;
                        if (DateTime.Compare(date, dateTime2) >= 0 & DateTime.Compare(date, dateTime3) <= 0)
                        {
                            DataPoint dataPoint6 = new DataPoint();
                            dataPoint6.SetValueXY(date.ToShortDateString(), datum5.Value);
                            dataPoint6.Label = checked((int)Math.Round(datum5.Value)).ToString();
                            dataPoint6.LegendText = date.ToShortDateString();
                            series4.Points.Add(dataPoint6);
                        }
                    }

                    Chart1.Series.Add(series4);
                }
            }
            else if (Operators.CompareString(left, "Line Chart", TextCompare: false) == 0)
            {
                Series series5 = new Series(text);
                series5.ChartType = SeriesChartType.Line;
                series5.BorderWidth = 3;
                series5.Color = Color.Green;
                foreach (KeyValuePair<DateTime, double> datum6 in data)
                {
                    series5.Points.AddXY(datum6.Key.ToShortDateString(), datum6.Value);
                    if (!flag)
                    {
                        series5.Points[checked(series5.Points.Count - 1)].Label = checked((int)Math.Round(datum6.Value)).ToString();
                    }
                    else
                    {
                        series5.Points[checked(series5.Points.Count - 1)].Label = checked((int)Math.Round(datum6.Value)).ToString();
                    }
                }

                Chart1.Series.Add(series5);
            }

            // In Users mode on bar and line charts, the Y axis is capped at the licence count. The
            // else branch runs only when TextBox2 is not a number.
            if (double.TryParse(TextBox2.Text, out double result))
            {
                if (flag && (Operators.CompareString(left, "Bar Chart", TextCompare: false) == 0 | (Operators.CompareString(left, "Line Chart", TextCompare: false) == 0)))
                {
                    Chart1.ChartAreas["MainArea"].AxisY.Maximum = result;
                    Chart1.ChartAreas[0].AxisY.Minimum = 0.0;
                }
            }
            else if (!flag & ((Operators.CompareString(left, "Bar Chart", TextCompare: false) == 0) | (Operators.CompareString(left, "Line Chart", TextCompare: false) == 0)))
            {
                Chart1.ChartAreas[0].AxisY.Minimum = 0.0;
            }

            Chart1.ChartAreas["MainArea"].AxisX.LabelStyle.Angle = -90;
            // An interval of 1 labels every date on the X axis. The labels are turned vertical to
            // fit long ranges.
            Chart1.ChartAreas["MainArea"].AxisX.Interval = 1.0;
            Chart1.ChartAreas["MainArea"].AxisX.LabelStyle.IsEndLabelVisible = true;
            Chart1.ChartAreas["MainArea"].AxisX.Title = "Date";
            Title title = new Title();
            title.Text = (flag ? "ELMETO Users" : "No of Hours");
            title.Font = new Font("Arial", 12f, FontStyle.Bold);
            title.Alignment = ContentAlignment.TopLeft;
            title.Docking = Docking.Top;
            Chart1.Titles.Clear();
            Chart1.Titles.Add(title);
            Chart1.ChartAreas["MainArea"].AxisY.Title = (flag ? "Total Users" : "Total Hours");
        }

        public string ConvertTimeSpanToString(TimeSpan time)
        {
            return $"{time.Hours:00}:{time.Minutes:00}:{time.Seconds:00}";
        }

        public void ComboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Operators.CompareString(ComboBox3.SelectedItem.ToString(), "Specific Day", TextCompare: false) == 0)
            {
                // Specific Day takes its day from DateTimePicker1 alone, so the end picker is not
                // used.
                DateTimePicker2.Enabled = false;
            }
            else
            {
                DateTimePicker2.Enabled = true;
            }
        }

        public void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Operators.CompareString(ComboBox1.SelectedItem.ToString(), "Pie Chart", TextCompare: false) == 0)
            {
                ComboBox3.Enabled = true;
            }
            else
            {
                ComboBox3.Enabled = false;
                // Leaving the pie chart turns the end date back on, since Specific Day may have
                // disabled it.
                DateTimePicker2.Enabled = true;
            }
        }

        public class LogEntry
        {
            private DateTime _Dat;
            private TimeSpan _Time;
            private string _DesktopName;
            private string _Action;

            public DateTime Dat
            {
                get => _Dat;
                set => _Dat = value;
            }

            public TimeSpan Time
            {
                get => _Time;
                set => _Time = value;
            }

            public string DesktopName
            {
                get => _DesktopName;
                set => _DesktopName = value;
            }

            public string Action
            {
                get => _Action;
                set => _Action = value;
            }
        }
    }
}
