/*
 * Reads a text log of desktop start and end records, keeps the entries inside a date range picked
 * on the form, and plots either distinct desktops per day or summed session hours per day.
 * Form1_Load first looks for a named data file under the bin folder and for a set of executables
 * under the startup folder, and ends the application if any is missing; only then does it fill the
 * pickers and combo boxes. Button2_Click parses the chosen file into LogEntry objects and passes
 * them to CalculateUsers or CalculateHours, whose per-day dictionary goes to DrawChart. TextBox2
 * is shared state: CalculateUsers raises it to the largest daily count seen, and DrawChart treats
 * it as the total for "remaining" values and the Y-axis maximum.
 */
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
        /// <summary>
        /// Highest distinct-desktop count seen for one day across every Users refresh since the
        /// form opened; it only grows, so a smaller later result never lowers TextBox2.
        /// </summary>
        private int nMaxUsers;

        public Form1()
        {
            // The Load handler is attached here, while the button and combo box handlers are
            // attached by the designer property setters when InitializeComponent assigns the
            // controls.
            base.Load += this.Form1_Load;
            this.nMaxUsers = 0;
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public void Form1_Load(object sender, EventArgs e)
        {
            // Searches the bin folder under the startup path and all of its subfolders; zero
            // matches ends the application before any control is filled. If the bin folder itself
            // does not exist, GetFiles throws DirectoryNotFoundException instead of reaching
            // EndApp.
            if (Directory.GetFiles(Application.StartupPath + "/bin", "actcadnlslog.dat", SearchOption.AllDirectories).ToList().Count == 0)
            {
                ProjectData.EndApp();
            }

            // Every .exe under the startup folder, at any depth, is collected so that the loop
            // below can look for the required names.
            List<string> list = Directory.GetFiles(Application.StartupPath, "*.exe", SearchOption.AllDirectories).ToList();
            if (list.Count == 0)
            {
                ProjectData.EndApp();
            }

            // Each flag stands for one required executable, and flag4 accepts either of two names,
            // so five candidate names satisfy four flags.
            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            bool flag4 = false;
            foreach (string item in list)
            {
                // Matching is a case-insensitive substring test on the full path, so any path that
                // contains the name counts, not only an exact file name.
                if (item.ToLower().Contains("elmeto_network_license_manager.exe"))
                {
                    flag = true;
                    // continue stops at the first matching name, so one path sets at most one
                    // flag.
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

            // All four flags must be true; any false ends the application.
            if (!(flag & flag2 & flag3 & flag4))
            {
                ProjectData.EndApp();
            }

            // The default range is the 90 days ending yesterday, both at midnight: opened on day
            // D, the start is D-90 and the end is D-1.
            DateTimePicker1.Value = DateTime.Now.AddDays(-90.0).Date;
            DateTimePicker2.Value = DateTime.Now.AddDays(-1.0).Date;
            ComboBox1.Items.Add("Bar Chart");
            ComboBox1.Items.Add("Pie Chart");
            ComboBox1.Items.Add("Line Chart");
            // Setting SelectedIndex raises SelectedIndexChanged, so ComboBox1_SelectedIndexChanged
            // runs now; "Bar Chart" takes its else branch, which does not read ComboBox3, so the
            // still-empty ComboBox3 is not read at this point.
            ComboBox1.SelectedIndex = 0;
            ComboBox2.Items.Add("Users");
            ComboBox2.Items.Add("Hours");
            ComboBox2.SelectedIndex = 0;
            ComboBox3.Items.Add("Days");
            ComboBox3.Items.Add("Specific Day");
            // Setting index 0 fires ComboBox3_SelectedIndexChanged, which enables DateTimePicker2
            // because "Days" is selected.
            ComboBox3.SelectedIndex = 0;
            // The interval choice is read only by pie charts, so it starts disabled while bar is
            // the default.
            ComboBox3.Enabled = false;
            DateTimePicker2.Enabled = true;
        }

        public void Button1_Click(object sender, EventArgs e)
        {
            // Only stores the chosen path in TextBox1; the file is read on Refresh, so a path
            // typed by hand works the same way.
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
            // The whole picker value, including any time of day, is compared with today's
            // midnight, so any value on today or later is rejected.
            if (DateTime.Compare(DateTimePicker2.Value, DateTime.Now.Date) >= 0)
            {
                MessageBox.Show("The selected end date must be earlier than today's date.", "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                string filePath = TextBox1.Text;
                // An empty or missing path gives "File not found!" before any reading starts.
                if (!File.Exists(filePath))
                {
                    MessageBox.Show("File not found!");
                    return;
                }

                string[] lines = File.ReadAllLines(filePath);
                List<LogEntry> entries = new List<LogEntry>();
                int i = 0;
                while (i < lines.Length)
                {
                    // Each line must split into exactly four fields on "--->": date, time, desktop
                    // name, action; lines with any other field count are skipped without a
                    // message.
                    string[] parts = lines[i].Split(new string[1] { "--->" }, StringSplitOptions.None);
                    if (parts.Length == 4)
                    {
                        LogEntry logEntry = new LogEntry();
                        string dateText = parts[0].Trim();
                        string timeText = parts[1].Trim();
                        // The date must match dd-MM-yyyy exactly, while the time goes through
                        // TimeSpan.TryParse with the current culture, so "09:15" and "09:15:30"
                        // both parse. A line failing either parse is dropped.
                        if (DateTime.TryParseExact(dateText, "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) && TimeSpan.TryParse(timeText, out TimeSpan time))
                        {
                            // Dat carries the full timestamp; the Time property of LogEntry is not
                            // set here.
                            logEntry.Dat = date.Date.Add(time);
                            logEntry.DesktopName = parts[2].Trim();
                            logEntry.Action = parts[3].Trim();
                            entries.Add(logEntry);
                        }
                    }

                    checked { ++i; }
                }

                // startDate keeps whatever time of day the picker holds; after Form1_Load it is
                // midnight, so the whole first day is included.
                DateTime startDate = DateTimePicker1.Value;
                // The end becomes the last tick of the end day: end day D gives D
                // 23:59:59.9999999, so every entry logged on D passes the <= test.
                DateTime endDate = DateTimePicker2.Value.Date.AddDays(1.0).AddTicks(-1L);
                // Both bounds are inclusive.
                List<LogEntry> entriesInRange = entries.Where(entry => DateTime.Compare(entry.Dat, startDate) >= 0 & DateTime.Compare(entry.Dat, endDate) <= 0).ToList();
                // CompareString with TextCompare false is a case-sensitive binary comparison, so
                // the metric is chosen by the exact item text.
                if (Operators.CompareString(ComboBox2.SelectedItem.ToString(), "Hours", TextCompare: false) == 0)
                {
                    Dictionary<DateTime, TimeSpan> hours = CalculateHours(entriesInRange, startDate, endDate);
                    // Each day's TimeSpan total becomes fractional hours, so 1 h 30 min is charted
                    // as 1.5.
                    DrawChart(hours.ToDictionary(k => k.Key, k => k.Value.TotalHours));
                    return;
                }

                if (Operators.CompareString(ComboBox2.SelectedItem.ToString(), "Users", TextCompare: false) == 0)
                {
                    Dictionary<DateTime, int> users = CalculateUsers(entriesInRange);
                    // Counts are widened to double so both metrics share DrawChart's signature.
                    Dictionary<DateTime, double> data = new Dictionary<DateTime, double>();
                    foreach (KeyValuePair<DateTime, int> day in users)
                    {
                        data[day.Key] = Convert.ToDouble(day.Value);
                    }

                    DrawChart(data);
                }
            }
        }

        /// <summary>
        /// Groups entries by calendar day and, within each day, pairs a desktop's first open
        /// "Started" with its next "Ended", adding every positive gap to that day's total. Pairing
        /// follows list order, which is file order, and a desktop still open when its day's entries
        /// run out adds nothing, so a session crossing midnight is not counted. Example: PC1
        /// Started 09:00, Started 10:00, Ended 12:00 adds 3 hours, because the 10:00 start is
        /// ignored.
        /// </summary>
        public Dictionary<DateTime, TimeSpan> CalculateHours(List<LogEntry> entries, DateTime startDate, DateTime endDate)
        {
            Dictionary<DateTime, TimeSpan> hours = new Dictionary<DateTime, TimeSpan>();
            foreach (IGrouping<DateTime, LogEntry> day in from entry in entries
                                                          group entry by entry.Dat.Date)
            {
                DateTime key = day.Key;
                // key is midnight of the day, so a day is skipped here when startDate carries a
                // time later than midnight on that same day.
                if (DateTime.Compare(key, startDate) >= 0 && DateTime.Compare(key, endDate) <= 0)
                {
                    Dictionary<string, DateTime> started = new Dictionary<string, DateTime>();
                    foreach (LogEntry entry in day)
                    {
                        if (Operators.CompareString(entry.Action, "Started", TextCompare: false) == 0)
                        {
                            // A repeated Started for a desktop already open keeps the earlier time
                            // until an Ended closes it.
                            if (!started.ContainsKey(entry.DesktopName))
                            {
                                started[entry.DesktopName] = entry.Dat;
                            }

                            continue;
                        }

                        // Actions other than an exact, case-sensitive "Ended", and an Ended with
                        // no open start, are skipped.
                        if (Operators.CompareString(entry.Action, "Ended", TextCompare: false) != 0 || !started.ContainsKey(entry.DesktopName))
                        {
                            continue;
                        }

                        DateTime start = started[entry.DesktopName];
                        DateTime end = entry.Dat;
                        // An Ended at or before its start adds nothing but still closes the
                        // session below.
                        if (DateTime.Compare(end, start) > 0)
                        {
                            TimeSpan value = end - start;
                            if (hours.ContainsKey(key))
                            {
                                hours[key] = hours[key] + value;
                            }
                            else
                            {
                                hours[key] = value;
                            }
                        }

                        // Removing the open start lets the same desktop begin a new session later
                        // that day.
                        started.Remove(entry.DesktopName);
                    }
                }
            }

            return hours;
        }

        /// <summary>
        /// Counts distinct desktop names per day whatever the action, so a desktop logged only with
        /// "Ended" still counts as a user that day. It also raises nMaxUsers and writes it into
        /// TextBox2, which DrawChart then reads as the licence total.
        /// </summary>
        public Dictionary<DateTime, int> CalculateUsers(List<LogEntry> entries)
        {
            Dictionary<DateTime, int> users = new Dictionary<DateTime, int>();
            IEnumerable<IGrouping<DateTime, LogEntry>> days = from e in entries
                                                              group e by e.Dat.Date;
            using (IEnumerator<IGrouping<DateTime, LogEntry>> enumerator = days.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IGrouping<DateTime, LogEntry> day = enumerator.Current;
                    IEnumerable<string> desktops = (from e in day
                                                    select e.DesktopName).Distinct();
                    // Distinct is re-enumerated on each Count call, giving the same number each
                    // time.
                    users[day.Key] = desktops.Count();
                    // Days with 3, 5 and 4 desktops leave nMaxUsers at 5 and TextBox2 at "5",
                    // unless an earlier refresh already stored more.
                    if (desktops.Count() > nMaxUsers)
                    {
                        nMaxUsers = desktops.Count();
                        TextBox2.Text = nMaxUsers.ToString();
                    }
                }
            }

            return users;
        }

        /// <summary>
        /// Rebuilds Chart1 from a per-day dictionary, taking the chart kind from ComboBox1, the
        /// metric from ComboBox2 and, for pies, the mode from ComboBox3. Series and areas are
        /// cleared first and "MainArea" is added, because the axis settings at the end look up that
        /// area by name. Titles are cleared and re-added each call so repeated refreshes show one
        /// title.
        /// </summary>
        public void DrawChart(Dictionary<DateTime, double> data)
        {
            string chartType = ComboBox1.SelectedItem.ToString();
            bool isUsers = Operators.CompareString(ComboBox2.SelectedItem.ToString(), "Users", TextCompare: false) == 0;
            string countName = "User Count";
            string remainingName = "Remaining";
            Chart1.Series.Clear();
            Chart1.ChartAreas.Clear();
            Chart1.ChartAreas.Add("MainArea");
            if (Operators.CompareString(chartType, "Bar Chart", TextCompare: false) == 0)
            {
                Series countSeries = new Series(countName);
                Series remainingSeries = new Series(remainingName);
                if (isUsers)
                {
                    countSeries.CustomProperties = "PointWidth=0.4";
                    remainingSeries.CustomProperties = "PointWidth=0.4";
                    countSeries.ChartType = SeriesChartType.StackedColumn;
                    countSeries.Color = Color.Green;
                    remainingSeries.ChartType = SeriesChartType.StackedColumn;
                    remainingSeries.Color = Color.Red;
                    // This check runs only for the users bar chart, after the area is rebuilt but
                    // before any series is added, so an empty result leaves a blank chart.
                    if (data.Count == 0)
                    {
                        MessageBox.Show("Data dictionary is empty");
                        return;
                    }

                    foreach (KeyValuePair<DateTime, double> day in data)
                    {
                        double value = day.Value;
                        double remaining = Conversions.ToDouble(TextBox2.Text) - value;
                        countSeries.Points.AddXY(day.Key.ToShortDateString(), value);
                        remainingSeries.Points.AddXY(day.Key.ToShortDateString(), remaining);
                        // Labels show the value rounded to an integer; Math.Round rounds halves to
                        // even, so 2.5 shows as 2.
                        countSeries.Points[checked(countSeries.Points.Count - 1)].Label = checked((int)Math.Round(value)).ToString();
                        remainingSeries.Points[checked(remainingSeries.Points.Count - 1)].Label = checked((int)Math.Round(remaining)).ToString();
                    }

                    Chart1.Series.Add(countSeries);
                    Chart1.Series.Add(remainingSeries);
                }
                else
                {
                    countSeries.ChartType = SeriesChartType.Column;
                    countSeries.Color = Color.Green;
                    countSeries.CustomProperties = "PointWidth=0.4";
                    foreach (KeyValuePair<DateTime, double> day in data)
                    {
                        countSeries.Points.AddXY(day.Key.ToShortDateString(), day.Value);
                        countSeries.Points[checked(countSeries.Points.Count - 1)].Label = checked((int)Math.Round(day.Value)).ToString();
                    }

                    Chart1.Series.Add(countSeries);
                }
            }
            else if (Operators.CompareString(chartType, "Pie Chart", TextCompare: false) == 0)
            {
                Series pieSeries = new Series(countName);
                pieSeries.ChartType = SeriesChartType.Pie;
                // Specific Day uses the start picker's date, since DateTimePicker2 is disabled in
                // this mode. Keys are unique dates, so the sum picks at most one day, and a date
                // with no data gives 0.
                if (isUsers & (Operators.CompareString(ComboBox3.SelectedItem.ToString(), "Specific Day", TextCompare: false) == 0))
                {
                    DateTime date = DateTimePicker1.Value.Date;
                    int userCount = checked((int)Math.Round(data.Where(d => DateTime.Compare(d.Key.Date, date) == 0).Sum(d => d.Value)));
                    // Clamped at zero: a licence count of 5 with 7 users gives 0 remaining.
                    int remainingUsers = checked((int)Math.Round(Math.Max(0.0, Conversions.ToDouble(TextBox2.Text) - userCount)));
                    DataPoint usersPoint = new DataPoint();
                    usersPoint.SetValueXY(date.ToShortDateString(), (double)userCount);
                    usersPoint.Label = userCount.ToString();
                    usersPoint.LegendText = "User Count";
                    usersPoint.Color = Color.Green;
                    pieSeries.Points.Add(usersPoint);
                    DataPoint remainingPoint = new DataPoint();
                    remainingPoint.SetValueXY("Remaining Users", (double)remainingUsers);
                    remainingPoint.Label = remainingUsers.ToString();
                    remainingPoint.LegendText = "Remaining Users";
                    remainingPoint.Color = Color.Red;
                    pieSeries.Points.Add(remainingPoint);
                    Chart1.Series.Add(pieSeries);
                }
                else if (isUsers & (Operators.CompareString(ComboBox3.SelectedItem.ToString(), "Days", TextCompare: false) == 0))
                {
                    // One green slice per day, sized by that day's desktop count.
                    pieSeries.Color = Color.Green;
                    foreach (KeyValuePair<DateTime, double> day in data)
                    {
                        DataPoint point = new DataPoint();
                        point.SetValueXY(day.Key.ToShortDateString(), day.Value);
                        // This label shows the unrounded double, unlike the rounded labels
                        // elsewhere.
                        point.Label = day.Value.ToString();
                        point.LegendText = day.Key.ToShortDateString();
                        pieSeries.Points.Add(point);
                    }

                    Chart1.Series.Add(pieSeries);
                }
                else if (!isUsers & (Operators.CompareString(ComboBox3.SelectedItem.ToString(), "Specific Day", TextCompare: false) == 0))
                {
                    // usedHours stays 0 when the chosen day has no data, which gives a full
                    // 24-hour remaining slice.
                    DateTime date = DateTimePicker1.Value.Date;
                    double usedHours = 0.0;
                    foreach (KeyValuePair<DateTime, double> day in data)
                    {
                        if (DateTime.Compare(date, day.Key.Date) == 0)
                        {
                            // The day's hours are used as they are. For example, 12 hours
                            // gives 12 here, and the remaining slice becomes 24 - 12 = 12.
                            usedHours = day.Value;
                            break;
                        }
                    }

                    // Clamped at zero because overlapping desktop sessions can sum past 24: 30
                    // used hours gives 0 remaining.
                    double remainingHours = Math.Max(0.0, 24.0 - usedHours);
                    DataPoint usedPoint = new DataPoint();
                    usedPoint.SetValueXY("Used Hours", usedHours);
                    usedPoint.Label = checked((int)Math.Round(usedHours)).ToString();
                    usedPoint.LegendText = "Used Hours";
                    usedPoint.Color = Color.Green;
                    pieSeries.Points.Add(usedPoint);
                    DataPoint remainingPoint = new DataPoint();
                    remainingPoint.SetValueXY("Remaining Hours", remainingHours);
                    remainingPoint.Label = checked((int)Math.Round(remainingHours)).ToString();
                    remainingPoint.LegendText = "Remaining Hours";
                    remainingPoint.Color = Color.Red;
                    pieSeries.Points.Add(remainingPoint);
                    Chart1.Series.Add(pieSeries);
                }
                else if (!isUsers & (Operators.CompareString(ComboBox3.SelectedItem.ToString(), "Days", TextCompare: false) == 0))
                {
                    // A separately named series, so the legend reads "Hours Count"; the loop then
                    // keeps only days between the two pickers.
                    Series hoursSeries = new Series("Hours Count");
                    hoursSeries.ChartType = SeriesChartType.Pie;
                    DateTime startDay = DateTimePicker1.Value.Date;
                    DateTime endDay = DateTimePicker2.Value.Date;
                    foreach (KeyValuePair<DateTime, double> day in data)
                    {
                        DateTime date = day.Key.Date;
                        if (DateTime.Compare(date, startDay) >= 0 & DateTime.Compare(date, endDay) <= 0)
                        {
                            DataPoint point = new DataPoint();
                            point.SetValueXY(date.ToShortDateString(), day.Value);
                            point.Label = checked((int)Math.Round(day.Value)).ToString();
                            point.LegendText = date.ToShortDateString();
                            hoursSeries.Points.Add(point);
                        }
                    }

                    Chart1.Series.Add(hoursSeries);
                }
            }
            else if (Operators.CompareString(chartType, "Line Chart", TextCompare: false) == 0)
            {
                Series lineSeries = new Series(countName);
                lineSeries.ChartType = SeriesChartType.Line;
                lineSeries.BorderWidth = 3;
                lineSeries.Color = Color.Green;
                foreach (KeyValuePair<DateTime, double> day in data)
                {
                    lineSeries.Points.AddXY(day.Key.ToShortDateString(), day.Value);
                    if (!isUsers)
                    {
                        lineSeries.Points[checked(lineSeries.Points.Count - 1)].Label = checked((int)Math.Round(day.Value)).ToString();
                    }
                    else
                    {
                        lineSeries.Points[checked(lineSeries.Points.Count - 1)].Label = checked((int)Math.Round(day.Value)).ToString();
                    }
                }

                Chart1.Series.Add(lineSeries);
            }

            // With a numeric TextBox2, users bar and line charts run from 0 up to the licence
            // count. The else branch runs only when TextBox2 does not parse, and then gives hours
            // bar and line charts a zero minimum.
            if (double.TryParse(TextBox2.Text, out double licenceCount))
            {
                if (isUsers && (Operators.CompareString(chartType, "Bar Chart", TextCompare: false) == 0 | (Operators.CompareString(chartType, "Line Chart", TextCompare: false) == 0)))
                {
                    Chart1.ChartAreas["MainArea"].AxisY.Maximum = licenceCount;
                    Chart1.ChartAreas[0].AxisY.Minimum = 0.0;
                }
            }
            else if (!isUsers & ((Operators.CompareString(chartType, "Bar Chart", TextCompare: false) == 0) | (Operators.CompareString(chartType, "Line Chart", TextCompare: false) == 0)))
            {
                Chart1.ChartAreas[0].AxisY.Minimum = 0.0;
            }

            // Vertical labels at an interval of 1 show every date category along the axis.
            Chart1.ChartAreas["MainArea"].AxisX.LabelStyle.Angle = -90;
            Chart1.ChartAreas["MainArea"].AxisX.Interval = 1.0;
            Chart1.ChartAreas["MainArea"].AxisX.LabelStyle.IsEndLabelVisible = true;
            Chart1.ChartAreas["MainArea"].AxisX.Title = "Date";
            Title title = new Title();
            title.Text = (isUsers ? "ELMETO Users" : "No of Hours");
            title.Font = new Font("Arial", 12f, FontStyle.Bold);
            title.Alignment = ContentAlignment.TopLeft;
            title.Docking = Docking.Top;
            Chart1.Titles.Clear();
            Chart1.Titles.Add(title);
            Chart1.ChartAreas["MainArea"].AxisY.Title = (isUsers ? "Total Users" : "Total Hours");
        }

        /// <summary>
        /// Formats two-digit hours, minutes and seconds; the days part is dropped, so 1.02:03:04
        /// becomes "02:03:04".
        /// </summary>
        public string ConvertTimeSpanToString(TimeSpan time)
        {
            return $"{time.Hours:00}:{time.Minutes:00}:{time.Seconds:00}";
        }

        /// <summary>
        /// Specific Day charts use only the start picker, so the end picker is disabled in that
        /// mode.
        /// </summary>
        public void ComboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Operators.CompareString(ComboBox3.SelectedItem.ToString(), "Specific Day", TextCompare: false) == 0)
            {
                DateTimePicker2.Enabled = false;
            }
            else
            {
                DateTimePicker2.Enabled = true;
            }
        }

        public void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Leaving pie mode re-enables the end picker, because only pie Specific Day disables
            // it.
            if (Operators.CompareString(ComboBox1.SelectedItem.ToString(), "Pie Chart", TextCompare: false) == 0)
            {
                ComboBox3.Enabled = true;
            }
            else
            {
                ComboBox3.Enabled = false;
                DateTimePicker2.Enabled = true;
            }
        }

        /// <summary>
        /// One parsed log line: Dat holds date plus time, DesktopName identifies the user's
        /// machine, and Action holds the event text compared against "Started" and "Ended".
        /// </summary>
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
