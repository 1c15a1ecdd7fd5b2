/*
 * Drives Form1's chart refresh against a temporary usage log and checks the series it draws. Open
 * writes a log of timestamped Started and Ended lines for several desktops. It then fills the
 * three combo boxes with the items the program loads, sets the chart type, metric and date range,
 * and points TextBox1 at the log. Each test calls Button2_Click and reads Chart1's series back
 * through Labels and Values. The refusal test runs its form on its own STA thread, with a timer
 * that closes the modal box, and hands the caption and any failure back to the test thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WindowsApp1;
using Xunit;

namespace Tests
{
    // Refresh's refusals are modal message boxes, found among the open forms: these tests run alone.
    [CollectionDefinition("WindowsApp1", DisableParallelization = true)]
    public class WindowsApp1Collection
    {
    }

    /// <summary>Form1 behind its start check: made without showing it, its lists filled as Form1_Load fills them, Refresh called as Button2 calls it.</summary>
    [Collection("WindowsApp1")]
    public class WindowsApp1Tests
    {
        /// <summary>
        /// This value is taken once, and every log line and expected label is built relative to it.
        /// </summary>
        static readonly DateTime Today = DateTime.Now.Date;

        /// <summary>
        /// Controls are searched at every depth; Single throws when the name matches none or
        /// several, so a renamed control fails the test.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// The date is written as dd-MM-yyyy and joined to the time, desktop and action by "
        /// ---&gt; ", the layout Refresh parses.
        /// </summary>
        static string Line(int daysAgo, string time, string desktop, string action) =>
            Today.AddDays(-daysAgo).ToString("dd-MM-yyyy") + " ---> " + time + " ---> " + desktop + " ---> " + action;

        static Form1 Open(string chart, string metric, DateTime start, DateTime end)
        {
            // A fresh GUID in the name keeps each test on its own log file.
            string log = Path.Combine(Path.GetTempPath(), "usage" + Guid.NewGuid().ToString("N") + ".txt");
            // Three days ago PC1 runs 09:00–11:30 and PC2 09:30–12:00; two days ago PC1 runs
            // 10:00–11:00. The day ten days ago and today's PC6 fall outside every tested range.
            // The last two lines, one not a log line and one with an impossible date, must be
            // skipped without stopping the read.
            File.WriteAllLines(log, new[]
            {
                Line(3, "09:00:00", "PC1", "Started"),
                Line(3, "09:30:00", "PC2", "Started"),
                Line(3, "11:30:00", "PC1", "Ended"),
                Line(3, "12:00:00", "PC2", "Ended"),
                Line(2, "10:00:00", "PC1", "Started"),
                Line(2, "11:00:00", "PC1", "Ended"),
                Line(10, "08:00:00", "PC3", "Started"),
                Line(10, "08:00:00", "PC4", "Started"),
                Line(10, "08:00:00", "PC5", "Started"),
                Line(10, "18:00:00", "PC3", "Ended"),
                Line(0, "08:00:00", "PC6", "Started"),
                "not a log line",
                "32-13-2024 ---> 10:00:00 ---> PC7 ---> Started",
            });
            var form = new Form1();
            Find<ComboBox>(form, "ComboBox1").Items.AddRange(new object[] { "Bar Chart", "Pie Chart", "Line Chart" });
            Find<ComboBox>(form, "ComboBox2").Items.AddRange(new object[] { "Users", "Hours" });
            Find<ComboBox>(form, "ComboBox3").Items.AddRange(new object[] { "Days", "Specific Day" });
            Find<ComboBox>(form, "ComboBox1").SelectedItem = chart;
            Find<ComboBox>(form, "ComboBox2").SelectedItem = metric;
            // Index 0 is "Days", the range mode; the pie test switches to "Specific Day"
            // afterwards.
            Find<ComboBox>(form, "ComboBox3").SelectedIndex = 0;
            Find<DateTimePicker>(form, "DateTimePicker1").Value = start;
            Find<DateTimePicker>(form, "DateTimePicker2").Value = end;
            Find<TextBox>(form, "TextBox1").Text = log;
            return form;
        }

        static string[] Labels(Series series) => series.Points.Select(p => p.AxisLabel).ToArray();

        static double[] Values(Series series) => series.Points.Select(p => p.YValues[0]).ToArray();

        [Fact]
        public void UsersBarChartCountsDistinctDesktopsPerDayInTheRange()
        {
            using (Form1 form = Open("Bar Chart", "Users", Today.AddDays(-5), Today.AddDays(-1)))
            {
                // Called directly with a null sender, as Button2 would call it.
                form.Button2_Click(null, EventArgs.Empty);

                Chart chart = Find<Chart>(form, "Chart1");
                // Only days with log lines get a point: five days ago, four days ago and yesterday
                // have none and don't appear.
                string[] days = { Today.AddDays(-3).ToShortDateString(), Today.AddDays(-2).ToShortDateString() };
                Assert.Equal(days, Labels(chart.Series["User Count"]));
                // Three days ago PC1 and PC2 make 2 users; two days ago only PC1 makes 1.
                Assert.Equal(new[] { 2.0, 1.0 }, Values(chart.Series["User Count"]));
                // TextBox2 shows the largest daily count, 2, which matches the Y axis maximum
                // asserted below.
                Assert.Equal("2", Find<TextBox>(form, "TextBox2").Text);
                // Remaining stacks on each column as maximum minus count: 2 − 2 = 0 and 2 − 1 = 1.
                Assert.Equal(new[] { 0.0, 1.0 }, Values(chart.Series["Remaining"]));
                Assert.Equal(SeriesChartType.StackedColumn, chart.Series["User Count"].ChartType);
                Assert.Equal(2.0, chart.ChartAreas["MainArea"].AxisY.Maximum);
            }
        }

        [Fact]
        public void HoursLineChartSumsStartedToEndedPerDesktopPerDay()
        {
            using (Form1 form = Open("Line Chart", "Hours", Today.AddDays(-5), Today.AddDays(-1)))
            {
                form.Button2_Click(null, EventArgs.Empty);

                Series series = Find<Chart>(form, "Chart1").Series.Single();
                Assert.Equal(SeriesChartType.Line, series.ChartType);
                Assert.Equal(new[] { Today.AddDays(-3).ToShortDateString(), Today.AddDays(-2).ToShortDateString() }, Labels(series));
                // Three days ago gives 2.5 + 2.5 = 5 hours; two days ago PC1's 10:00–11:00 gives
                // 1.
                Assert.Equal(new[] { 5.0, 1.0 }, Values(series));
            }
        }

        [Fact]
        public void HoursPieChartOfASpecificDayShowsItsUsedAndRemainingHours()
        {
            using (Form1 form = Open("Pie Chart", "Hours", Today.AddDays(-3), Today.AddDays(-1)))
            {
                // Specific Day charts the start date alone, three days ago, instead of the range.
                Find<ComboBox>(form, "ComboBox3").SelectedItem = "Specific Day";
                form.Button2_Click(null, EventArgs.Empty);

                // That day's 5 used hours and 24 − 5 = 19 remaining make the two slices.
                Assert.Equal(new[] { 5.0, 19.0 }, Values(Find<Chart>(form, "Chart1").Series.Single()));
            }
        }

        [Fact]
        public void AnEndDateOfTodayIsRefusedAndNothingIsCharted()
        {
            string caption = null;
            Exception failure = null;
            // Modal boxes need a Windows Forms message loop on an STA thread, so the form lives on
            // its own thread instead of the test runner's.
            var thread = new Thread(() =>
            {
                try
                {
                    using (Form1 form = Open("Bar Chart", "Users", Today.AddDays(-5), Today))
                    using (var window = new Form())
                    using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // Another window of the program, which a refusal leaves open.
                        window.Show();
                        // The refusal is a modal message box: read its caption and close it.
                        timer.Tick += (s, e) =>
                        {
                            // The box's modal loop keeps pumping messages, so this Tick still
                            // fires while Button2_Click is blocked; any modal form other than
                            // Form1 is taken as the refusal.
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal);
                            if (box != null)
                            {
                                caption = box.Text;
                                box.Close();
                            }
                        };
                        timer.Start();
                        form.Button2_Click(null, EventArgs.Empty);
                        timer.Stop();
                        Assert.True(window.Visible, "the program was closed");
                        // Chart1 still holds a single series named Customers, so the refusal drew
                        // nothing.
                        Assert.Equal("Customers", Find<Chart>(form, "Chart1").Series.Single().Name);
                    }
                }
                catch (Exception e)
                {
                    // Failures on this thread are kept and checked on the test thread below,
                    // because an exception here would not fail the test by itself.
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // If the box is never closed, Button2_Click never returns and Join gives up after 60
            // seconds.
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the message box was left open");
            Assert.Null(failure);
            // The caption stays null if no modal box appeared, which fails here.
            Assert.Equal("Invalid Date", caption);
        }
    }
}
