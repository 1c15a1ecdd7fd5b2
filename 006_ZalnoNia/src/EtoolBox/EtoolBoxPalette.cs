/*
 * Puts a panel of buttons inside an IntelliCAD session, and each button starts a named command in
 * the active drawing. InitializeComponent builds the buttons and wires their clicks. The
 * constructor then resizes the control and sets the tooltips. Each click handler passes a fixed
 * command name to RunCommand, which queues it on the active document's command line.
 */
using IntelliCAD.ApplicationServices;
using Core = IntelliCAD.ApplicationServices.Core;
using System;
using System.Linq;
using System.Windows.Forms;

namespace EtoolBox
{
    /// <summary>
    /// A user control built for a palette. All of its buttons sit inside groupBox1, not directly on
    /// the control.
    /// </summary>
    public class EtoolBoxPalette : UserControl
    {
        private Button BalloonBt;
        private Button AddTableBt;
        private Button CompareBt;
        private Button AreaXBt;
        private GroupBox groupBox1;
        private ToolTip toolTip1;
        private Button SmartDimBt;
        private Button DivideCurveBt;
        private Button SplitCurveBt;
        private Button BreakCurveBt;
        private Button ModBalloonBt;
        private Button ResetBalloonBt;
        /// <summary>
        /// Owns toolTip1, so disposing this container in Dispose also releases the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public EtoolBoxPalette()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so it replaces the designer size of 270 by 605 with
            // 200 by 300.
            this.Width = 200;
            this.Height = 300;

            foreach (var b in this.Controls.OfType<Button>())
            {
                b.FlatStyle = FlatStyle.Flat;
                b.FlatAppearance.BorderSize = 0;
            }

            toolTip1.SetToolTip(BalloonBt, "Add Balloon.");
            toolTip1.SetToolTip(ResetBalloonBt, "Reset Balloon.");
            toolTip1.SetToolTip(ModBalloonBt, "Edit Balloon.");
            toolTip1.SetToolTip(AddTableBt, "Add Table of BOM.");
            toolTip1.SetToolTip(CompareBt, "Compare drawing.");
            toolTip1.SetToolTip(AreaXBt, "Area Calculator.");
            toolTip1.SetToolTip(SmartDimBt, "Smart Dimension.");
            toolTip1.SetToolTip(BreakCurveBt, "Break All Curve At Intersect.");
            toolTip1.SetToolTip(SplitCurveBt, "Split Curve By number of segments.");
            toolTip1.SetToolTip(DivideCurveBt, "Divide Curve.");
        }

        private void RunCommand(string cmd)
        {
            // The trailing space acts like pressing Enter, so the command starts instead of only
            // being typed on the command line.
            var doc = Core.Application.DocumentManager.MdiActiveDocument;
            doc.SendStringToExecute($"{cmd} ", true, false, true);
        }

        /// <summary>
        /// Each handler maps its button to one command name, which is sent as written.
        /// </summary>
        private void BalloonBt_Click(object sender, EventArgs e)
        {
            RunCommand("Balloon");
        }
        private void ResetBalloonBt_Click(object sender, EventArgs e)
        {
            RunCommand("ResetBalloons");
        }
        private void ModBalloonBt_Click(object sender, EventArgs e)
        {
            RunCommand("ModBalloon");
        }
        private void AddTableBt_Click(object sender, EventArgs e)
        {
            RunCommand("AddTable");
        }

        private void CompareBt_Click(object sender, EventArgs e)
        {
            RunCommand("Compare");
        }

        private void AreaXBt_Click(object sender, EventArgs e)
        {
            RunCommand("Areax");
        }

        private void SmartDimBt_Click(object sender, EventArgs e)
        {
           RunCommand("SmartDim");
        }

        private void BreakCurveBt_Click(object sender, EventArgs e)
        {
            RunCommand("BreakCurve");
        }

        private void SplitCurveBt_Click(object sender, EventArgs e)
        {
            RunCommand("SplitCurve");
        }

        private void DivideCurveBt_Click(object sender, EventArgs e)
        {
            RunCommand("DivideCurve");
        }

        // Dispose pattern
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the ten buttons at x 20, roughly 53 pixels apart, from Balloon at y 35 to Divide
        /// Curve at y 511. Their images come from the project resources or from this control's
        /// resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EtoolBoxPalette));
            BalloonBt = new System.Windows.Forms.Button();
            AddTableBt = new System.Windows.Forms.Button();
            CompareBt = new System.Windows.Forms.Button();
            AreaXBt = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            ModBalloonBt = new System.Windows.Forms.Button();
            ResetBalloonBt = new System.Windows.Forms.Button();
            DivideCurveBt = new System.Windows.Forms.Button();
            SplitCurveBt = new System.Windows.Forms.Button();
            SmartDimBt = new System.Windows.Forms.Button();
            BreakCurveBt = new System.Windows.Forms.Button();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // BalloonBt
            // 
            BalloonBt.BackColor = System.Drawing.Color.FromArgb(65, 79, 96);
            BalloonBt.FlatAppearance.BorderSize = 0;
            BalloonBt.FlatStyle = FlatStyle.Flat;
            BalloonBt.ForeColor = System.Drawing.Color.White;
            BalloonBt.Image = Balloons_BOM.Properties.Resources.balloon;
            BalloonBt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            BalloonBt.Location = new System.Drawing.Point(20, 35);
            BalloonBt.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            BalloonBt.Name = "BalloonBt";
            BalloonBt.Size = new System.Drawing.Size(200, 55);
            BalloonBt.TabIndex = 0;
            BalloonBt.Text = "Balloon";
            BalloonBt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            BalloonBt.TextImageRelation = TextImageRelation.ImageBeforeText;
            BalloonBt.UseVisualStyleBackColor = false;
            BalloonBt.Click += new System.EventHandler(BalloonBt_Click);
            // 
            // AddTableBt
            // 
            AddTableBt.BackColor = System.Drawing.Color.FromArgb(65, 79, 96);
            AddTableBt.FlatAppearance.BorderSize = 0;
            AddTableBt.FlatStyle = FlatStyle.Flat;
            AddTableBt.ForeColor = System.Drawing.Color.White;
            AddTableBt.Image = Balloons_BOM.Properties.Resources.add_table;
            AddTableBt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            AddTableBt.Location = new System.Drawing.Point(20, 193);
            AddTableBt.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            AddTableBt.Name = "AddTableBt";
            AddTableBt.Size = new System.Drawing.Size(200, 55);
            AddTableBt.TabIndex = 0;
            AddTableBt.Text = "Add Table";
            AddTableBt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            AddTableBt.TextImageRelation = TextImageRelation.ImageBeforeText;
            AddTableBt.UseVisualStyleBackColor = false;
            AddTableBt.Click += new System.EventHandler(AddTableBt_Click);
            // 
            // CompareBt
            // 
            CompareBt.BackColor = System.Drawing.Color.FromArgb(65, 79, 96);
            CompareBt.FlatAppearance.BorderSize = 0;
            CompareBt.FlatStyle = FlatStyle.Flat;
            CompareBt.ForeColor = System.Drawing.Color.White;
            CompareBt.Image = (System.Drawing.Image)resources.GetObject("CompareBt.Image");
            CompareBt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            CompareBt.Location = new System.Drawing.Point(20, 246);
            CompareBt.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            CompareBt.Name = "CompareBt";
            CompareBt.Size = new System.Drawing.Size(200, 55);
            CompareBt.TabIndex = 0;
            CompareBt.Text = "Compare Drawing";
            CompareBt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            CompareBt.TextImageRelation = TextImageRelation.ImageBeforeText;
            CompareBt.UseVisualStyleBackColor = false;
            CompareBt.Click += new System.EventHandler(CompareBt_Click);
            // 
            // AreaXBt
            // 
            AreaXBt.BackColor = System.Drawing.Color.FromArgb(65, 79, 96);
            AreaXBt.FlatAppearance.BorderSize = 0;
            AreaXBt.FlatStyle = FlatStyle.Flat;
            AreaXBt.ForeColor = System.Drawing.Color.White;
            AreaXBt.Image = (System.Drawing.Image)resources.GetObject("AreaXBt.Image");
            AreaXBt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            AreaXBt.Location = new System.Drawing.Point(20, 299);
            AreaXBt.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            AreaXBt.Name = "AreaXBt";
            AreaXBt.Size = new System.Drawing.Size(200, 55);
            AreaXBt.TabIndex = 0;
            AreaXBt.Text = "AreaX";
            AreaXBt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            AreaXBt.TextImageRelation = TextImageRelation.ImageBeforeText;
            AreaXBt.UseVisualStyleBackColor = false;
            AreaXBt.Click += new System.EventHandler(AreaXBt_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(ModBalloonBt);
            groupBox1.Controls.Add(ResetBalloonBt);
            groupBox1.Controls.Add(BalloonBt);
            groupBox1.Controls.Add(AddTableBt);
            groupBox1.Controls.Add(CompareBt);
            groupBox1.Controls.Add(DivideCurveBt);
            groupBox1.Controls.Add(SplitCurveBt);
            groupBox1.Controls.Add(SmartDimBt);
            groupBox1.Controls.Add(BreakCurveBt);
            groupBox1.Controls.Add(AreaXBt);
            groupBox1.ForeColor = System.Drawing.Color.White;
            groupBox1.Location = new System.Drawing.Point(6, 7);
            groupBox1.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(6, 7, 6, 7);
            groupBox1.Size = new System.Drawing.Size(240, 582);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Commands";
            // 
            // ModBalloonBt
            // 
            ModBalloonBt.BackColor = System.Drawing.Color.FromArgb(65, 79, 96);
            ModBalloonBt.FlatAppearance.BorderSize = 0;
            ModBalloonBt.FlatStyle = FlatStyle.Flat;
            ModBalloonBt.ForeColor = System.Drawing.Color.White;
            ModBalloonBt.Image = Balloons_BOM.Properties.Resources.balloon;
            ModBalloonBt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ModBalloonBt.Location = new System.Drawing.Point(20, 141);
            ModBalloonBt.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            ModBalloonBt.Name = "ModBalloonBt";
            ModBalloonBt.Size = new System.Drawing.Size(200, 55);
            ModBalloonBt.TabIndex = 0;
            ModBalloonBt.Text = "Edit Balloon";
            ModBalloonBt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ModBalloonBt.TextImageRelation = TextImageRelation.ImageBeforeText;
            ModBalloonBt.UseVisualStyleBackColor = false;
            ModBalloonBt.Click += new System.EventHandler(ModBalloonBt_Click);
            // 
            // ResetBalloonBt
            // 
            ResetBalloonBt.BackColor = System.Drawing.Color.FromArgb(65, 79, 96);
            ResetBalloonBt.FlatAppearance.BorderSize = 0;
            ResetBalloonBt.FlatStyle = FlatStyle.Flat;
            ResetBalloonBt.ForeColor = System.Drawing.Color.White;
            ResetBalloonBt.Image = Balloons_BOM.Properties.Resources.balloon;
            ResetBalloonBt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ResetBalloonBt.Location = new System.Drawing.Point(20, 86);
            ResetBalloonBt.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            ResetBalloonBt.Name = "ResetBalloonBt";
            ResetBalloonBt.Size = new System.Drawing.Size(200, 55);
            ResetBalloonBt.TabIndex = 0;
            ResetBalloonBt.Text = "Reset Balloon";
            ResetBalloonBt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ResetBalloonBt.TextImageRelation = TextImageRelation.ImageBeforeText;
            ResetBalloonBt.UseVisualStyleBackColor = false;
            ResetBalloonBt.Click += new System.EventHandler(ResetBalloonBt_Click);
            // 
            // DivideCurveBt
            // 
            DivideCurveBt.BackColor = System.Drawing.Color.FromArgb(65, 79, 96);
            DivideCurveBt.FlatAppearance.BorderSize = 0;
            DivideCurveBt.FlatStyle = FlatStyle.Flat;
            DivideCurveBt.ForeColor = System.Drawing.Color.White;
            DivideCurveBt.Image = (System.Drawing.Image)resources.GetObject("DivideCurveBt.Image");
            DivideCurveBt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            DivideCurveBt.Location = new System.Drawing.Point(20, 511);
            DivideCurveBt.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            DivideCurveBt.Name = "DivideCurveBt";
            DivideCurveBt.Size = new System.Drawing.Size(200, 55);
            DivideCurveBt.TabIndex = 0;
            DivideCurveBt.Text = "Divide Curve";
            DivideCurveBt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            DivideCurveBt.TextImageRelation = TextImageRelation.ImageBeforeText;
            DivideCurveBt.UseVisualStyleBackColor = false;
            DivideCurveBt.Click += new System.EventHandler(DivideCurveBt_Click);
            // 
            // SplitCurveBt
            // 
            SplitCurveBt.BackColor = System.Drawing.Color.FromArgb(65, 79, 96);
            SplitCurveBt.FlatAppearance.BorderSize = 0;
            SplitCurveBt.FlatStyle = FlatStyle.Flat;
            SplitCurveBt.ForeColor = System.Drawing.Color.White;
            SplitCurveBt.Image = (System.Drawing.Image)resources.GetObject("SplitCurveBt.Image");
            SplitCurveBt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            SplitCurveBt.Location = new System.Drawing.Point(20, 458);
            SplitCurveBt.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            SplitCurveBt.Name = "SplitCurveBt";
            SplitCurveBt.Size = new System.Drawing.Size(200, 55);
            SplitCurveBt.TabIndex = 0;
            SplitCurveBt.Text = "Split Curve";
            SplitCurveBt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            SplitCurveBt.TextImageRelation = TextImageRelation.ImageBeforeText;
            SplitCurveBt.UseVisualStyleBackColor = false;
            SplitCurveBt.Click += new System.EventHandler(SplitCurveBt_Click);
            // 
            // SmartDimBt
            // 
            SmartDimBt.BackColor = System.Drawing.Color.FromArgb(65, 79, 96);
            SmartDimBt.FlatAppearance.BorderSize = 0;
            SmartDimBt.FlatStyle = FlatStyle.Flat;
            SmartDimBt.ForeColor = System.Drawing.Color.White;
            SmartDimBt.Image = (System.Drawing.Image)resources.GetObject("SmartDimBt.Image");
            SmartDimBt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            SmartDimBt.Location = new System.Drawing.Point(20, 352);
            SmartDimBt.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            SmartDimBt.Name = "SmartDimBt";
            SmartDimBt.Size = new System.Drawing.Size(200, 55);
            SmartDimBt.TabIndex = 0;
            SmartDimBt.Text = "Smart Dimension";
            SmartDimBt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            SmartDimBt.TextImageRelation = TextImageRelation.ImageBeforeText;
            SmartDimBt.UseVisualStyleBackColor = false;
            SmartDimBt.Click += new System.EventHandler(SmartDimBt_Click);
            // 
            // BreakCurveBt
            // 
            BreakCurveBt.BackColor = System.Drawing.Color.FromArgb(65, 79, 96);
            BreakCurveBt.FlatAppearance.BorderSize = 0;
            BreakCurveBt.FlatStyle = FlatStyle.Flat;
            BreakCurveBt.ForeColor = System.Drawing.Color.White;
            BreakCurveBt.Image = (System.Drawing.Image)resources.GetObject("BreakCurveBt.Image");
            BreakCurveBt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            BreakCurveBt.Location = new System.Drawing.Point(20, 405);
            BreakCurveBt.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            BreakCurveBt.Name = "BreakCurveBt";
            BreakCurveBt.Size = new System.Drawing.Size(200, 55);
            BreakCurveBt.TabIndex = 0;
            BreakCurveBt.Text = "Break Curve";
            BreakCurveBt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            BreakCurveBt.TextImageRelation = TextImageRelation.ImageBeforeText;
            BreakCurveBt.UseVisualStyleBackColor = false;
            BreakCurveBt.Click += new System.EventHandler(BreakCurveBt_Click);
            // 
            // EtoolBoxPalette
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            Name = "EtoolBoxPalette";
            Size = new System.Drawing.Size(270, 605);
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
