using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace WindowsApp1
{
    [DesignerGenerated]
    public partial class Form1 : global::System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        [AccessedThroughProperty("Button2")]
        private System.Windows.Forms.Button _Button2;

        [AccessedThroughProperty("Button1")]
        private System.Windows.Forms.Button _Button1;

        [AccessedThroughProperty("ComboBox1")]
        private System.Windows.Forms.ComboBox _ComboBox1;

        [AccessedThroughProperty("ComboBox3")]
        private System.Windows.Forms.ComboBox _ComboBox3;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            global::System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea = new global::System.Windows.Forms.DataVisualization.Charting.ChartArea();
            global::System.Windows.Forms.DataVisualization.Charting.Legend legend = new global::System.Windows.Forms.DataVisualization.Charting.Legend();
            global::System.Windows.Forms.DataVisualization.Charting.Series series = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::WindowsApp1.Form1));
            GroupBox1 = new System.Windows.Forms.GroupBox();
            PictureBox1 = new System.Windows.Forms.PictureBox();
            Label3 = new System.Windows.Forms.Label();
            TextBox2 = new System.Windows.Forms.TextBox();
            ComboBox3 = new System.Windows.Forms.ComboBox();
            ComboBox2 = new System.Windows.Forms.ComboBox();
            ComboBox1 = new System.Windows.Forms.ComboBox();
            DateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            DateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            Label2 = new System.Windows.Forms.Label();
            Label1 = new System.Windows.Forms.Label();
            TextBox1 = new System.Windows.Forms.TextBox();
            Button2 = new System.Windows.Forms.Button();
            Button1 = new System.Windows.Forms.Button();
            GroupBox2 = new System.Windows.Forms.GroupBox();
            Chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            Label4 = new System.Windows.Forms.Label();
            Label5 = new System.Windows.Forms.Label();
            Label6 = new System.Windows.Forms.Label();
            GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PictureBox1).BeginInit();
            GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Chart1).BeginInit();
            SuspendLayout();
            // 
            // GroupBox1
            // 
            GroupBox1.Controls.Add(Label6);
            GroupBox1.Controls.Add(Label5);
            GroupBox1.Controls.Add(PictureBox1);
            GroupBox1.Controls.Add(Label3);
            GroupBox1.Controls.Add(TextBox2);
            GroupBox1.Controls.Add(ComboBox3);
            GroupBox1.Controls.Add(ComboBox2);
            GroupBox1.Controls.Add(ComboBox1);
            GroupBox1.Controls.Add(DateTimePicker2);
            GroupBox1.Controls.Add(DateTimePicker1);
            GroupBox1.Controls.Add(Label2);
            GroupBox1.Controls.Add(Label1);
            GroupBox1.Controls.Add(TextBox1);
            GroupBox1.Controls.Add(Button2);
            GroupBox1.Controls.Add(Button1);
            GroupBox1.Location = new System.Drawing.Point(12, 4);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(776, 160);
            GroupBox1.TabIndex = 0;
            GroupBox1.TabStop = false;
            // 
            // PictureBox1
            // 
            PictureBox1.Image = global::WindowsApp1.My.Resources.Resources.elmeto_new;
            PictureBox1.Location = new System.Drawing.Point(0, 7);
            PictureBox1.Name = "PictureBox1";
            PictureBox1.Size = new System.Drawing.Size(129, 127);
            PictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            PictureBox1.TabIndex = 2;
            PictureBox1.TabStop = false;
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Location = new System.Drawing.Point(135, 110);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(144, 13);
            Label3.TabIndex = 10;
            Label3.Text = "Network Licenses Available :";
            // 
            // TextBox2
            // 
            TextBox2.Location = new System.Drawing.Point(281, 107);
            TextBox2.Name = "TextBox2";
            TextBox2.Size = new System.Drawing.Size(88, 20);
            TextBox2.TabIndex = 9;
            TextBox2.Text = "1";
            // 
            // ComboBox3
            // 
            ComboBox3.FormattingEnabled = true;
            ComboBox3.Location = new System.Drawing.Point(493, 106);
            ComboBox3.Name = "ComboBox3";
            ComboBox3.Size = new System.Drawing.Size(88, 21);
            ComboBox3.TabIndex = 8;
            // 
            // ComboBox2
            // 
            ComboBox2.FormattingEnabled = true;
            ComboBox2.Location = new System.Drawing.Point(599, 106);
            ComboBox2.Name = "ComboBox2";
            ComboBox2.Size = new System.Drawing.Size(88, 21);
            ComboBox2.TabIndex = 7;
            // 
            // ComboBox1
            // 
            ComboBox1.FormattingEnabled = true;
            ComboBox1.Location = new System.Drawing.Point(387, 106);
            ComboBox1.Name = "ComboBox1";
            ComboBox1.Size = new System.Drawing.Size(88, 21);
            ComboBox1.TabIndex = 6;
            // 
            // DateTimePicker2
            // 
            DateTimePicker2.Format = DateTimePickerFormat.Custom;
            DateTimePicker2.Location = new System.Drawing.Point(459, 73);
            DateTimePicker2.Name = "DateTimePicker2";
            DateTimePicker2.Size = new System.Drawing.Size(105, 20);
            DateTimePicker2.TabIndex = 5;
            DateTimePicker2.Value = new System.DateTime(2024, 10, 9, 17, 42, 40, 0);
            // 
            // DateTimePicker1
            // 
            DateTimePicker1.Format = DateTimePickerFormat.Custom;
            DateTimePicker1.Location = new System.Drawing.Point(213, 73);
            DateTimePicker1.Name = "DateTimePicker1";
            DateTimePicker1.Size = new System.Drawing.Size(94, 20);
            DateTimePicker1.TabIndex = 1;
            DateTimePicker1.Value = new System.DateTime(2024, 10, 9, 0, 0, 0, 0);
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(383, 75);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(55, 13);
            Label2.TabIndex = 4;
            Label2.Text = "End Date:";
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(135, 75);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(58, 13);
            Label1.TabIndex = 3;
            Label1.Text = "Start Date:";
            // 
            // TextBox1
            // 
            TextBox1.Location = new System.Drawing.Point(135, 41);
            TextBox1.Name = "TextBox1";
            TextBox1.Size = new System.Drawing.Size(554, 20);
            TextBox1.TabIndex = 2;
            // 
            // Button2
            // 
            Button2.BackColor = System.Drawing.Color.Navy;
            Button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Button2.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            Button2.Location = new System.Drawing.Point(695, 69);
            Button2.Name = "Button2";
            Button2.Size = new System.Drawing.Size(75, 31);
            Button2.TabIndex = 1;
            Button2.Text = "Refresh";
            Button2.TextImageRelation = TextImageRelation.TextAboveImage;
            Button2.UseVisualStyleBackColor = false;
            // 
            // Button1
            // 
            Button1.BackColor = System.Drawing.SystemColors.Control;
            Button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Button1.ForeColor = System.Drawing.SystemColors.ControlText;
            Button1.Location = new System.Drawing.Point(695, 39);
            Button1.Name = "Button1";
            Button1.Size = new System.Drawing.Size(75, 26);
            Button1.TabIndex = 0;
            Button1.Text = "Browse";
            Button1.UseVisualStyleBackColor = false;
            // 
            // GroupBox2
            // 
            GroupBox2.Controls.Add(Chart1);
            GroupBox2.Location = new System.Drawing.Point(12, 140);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Size = new System.Drawing.Size(776, 327);
            GroupBox2.TabIndex = 1;
            GroupBox2.TabStop = false;
            // 
            // Chart1
            // 
            chartArea.Name = "ChartArea1";
            Chart1.ChartAreas.Add(chartArea);
            legend.Name = "Legend1";
            Chart1.Legends.Add(legend);
            Chart1.Location = new System.Drawing.Point(15, 19);
            Chart1.Name = "Chart1";
            series.ChartArea = "ChartArea1";
            series.Color = System.Drawing.Color.ForestGreen;
            series.Legend = "Legend1";
            series.Name = "Customers";
            Chart1.Series.Add(series);
            Chart1.Size = new System.Drawing.Size(743, 290);
            Chart1.TabIndex = 0;
            Chart1.Text = "Chart1";
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Label4.ForeColor = System.Drawing.Color.Red;
            Label4.Location = new System.Drawing.Point(203, 469);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(394, 16);
            Label4.TabIndex = 2;
            Label4.Text = "Copyright 2025 Zenrelor Technology Solutions Pvt. Ltd., India";
            // 
            // Label5
            // 
            Label5.AutoSize = true;
            Label5.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Label5.Location = new System.Drawing.Point(645, 7);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(130, 14);
            Label5.TabIndex = 11;
            Label5.Text = "Powering Creativity";
            // 
            // Label6
            // 
            Label6.AutoSize = true;
            Label6.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Label6.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            Label6.Location = new System.Drawing.Point(244, 7);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(289, 18);
            Label6.TabIndex = 12;
            Label6.Text = "Network License Usage Reports";
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 491);
            Controls.Add(Label4);
            Controls.Add(GroupBox2);
            Controls.Add(GroupBox1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "Form1";
            Text = "ELMETO Users Report";
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)PictureBox1).EndInit();
            GroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Chart1).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        [field: AccessedThroughProperty("GroupBox1")]
        internal virtual global::System.Windows.Forms.GroupBox GroupBox1 { get; set; }

        [field: AccessedThroughProperty("Label2")]
        internal virtual System.Windows.Forms.Label Label2 { get; set; }

        [field: AccessedThroughProperty("Label1")]
        internal virtual System.Windows.Forms.Label Label1 { get; set; }

        [field: AccessedThroughProperty("TextBox1")]
        internal virtual System.Windows.Forms.TextBox TextBox1 { get; set; }

        internal virtual System.Windows.Forms.Button Button2
        {
            get
            {
                return this._Button2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler value2 = new global::System.EventHandler(this.Button2_Click);
                global::System.Windows.Forms.Button button = this._Button2;
                if (button != null)
                {
                    button.Click -= value2;
                }
                this._Button2 = value;
                button = this._Button2;
                if (button != null)
                {
                    button.Click += value2;
                }
            }
        }

        internal virtual System.Windows.Forms.Button Button1
        {
            get
            {
                return this._Button1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler value2 = new global::System.EventHandler(this.Button1_Click);
                global::System.Windows.Forms.Button button = this._Button1;
                if (button != null)
                {
                    button.Click -= value2;
                }
                this._Button1 = value;
                button = this._Button1;
                if (button != null)
                {
                    button.Click += value2;
                }
            }
        }

        [field: AccessedThroughProperty("GroupBox2")]
        internal virtual System.Windows.Forms.GroupBox GroupBox2 { get; set; }

        [field: AccessedThroughProperty("Chart1")]
        internal virtual System.Windows.Forms.DataVisualization.Charting.Chart Chart1 { get; set; }

        [field: AccessedThroughProperty("DateTimePicker2")]
        internal virtual global::System.Windows.Forms.DateTimePicker DateTimePicker2 { get; set; }

        [field: AccessedThroughProperty("DateTimePicker1")]
        internal virtual global::System.Windows.Forms.DateTimePicker DateTimePicker1 { get; set; }

        internal virtual global::System.Windows.Forms.ComboBox ComboBox1
        {
            get
            {
                return this._ComboBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler value2 = new global::System.EventHandler(this.ComboBox1_SelectedIndexChanged);
                global::System.Windows.Forms.ComboBox comboBox = this._ComboBox1;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= value2;
                }
                this._ComboBox1 = value;
                comboBox = this._ComboBox1;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += value2;
                }
            }
        }

        [field: AccessedThroughProperty("ComboBox2")]
        internal virtual global::System.Windows.Forms.ComboBox ComboBox2 { get; set; }

        internal virtual global::System.Windows.Forms.ComboBox ComboBox3
        {
            get
            {
                return this._ComboBox3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler value2 = new global::System.EventHandler(this.ComboBox3_SelectedIndexChanged);
                global::System.Windows.Forms.ComboBox comboBox = this._ComboBox3;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= value2;
                }
                this._ComboBox3 = value;
                comboBox = this._ComboBox3;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += value2;
                }
            }
        }

        [field: AccessedThroughProperty("Label3")]
        internal virtual global::System.Windows.Forms.Label Label3 { get; set; }

        [field: AccessedThroughProperty("TextBox2")]
        internal virtual System.Windows.Forms.TextBox TextBox2 { get; set; }

        [field: AccessedThroughProperty("PictureBox1")]
        internal virtual System.Windows.Forms.PictureBox PictureBox1 { get; set; }

        [field: AccessedThroughProperty("Label4")]
        internal virtual System.Windows.Forms.Label Label4 { get; set; }

        [field: AccessedThroughProperty("Label5")]
        internal virtual System.Windows.Forms.Label Label5 { get; set; }

        [field: AccessedThroughProperty("Label6")]
        internal virtual System.Windows.Forms.Label Label6 { get; set; }
    }
}
