namespace TestCode
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.lab_sel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lab_status = new System.Windows.Forms.Label();
            this.btn_gettime = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.nd_span = new System.Windows.Forms.NumericUpDown();
            this.nd_diff = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.chk_auto = new System.Windows.Forms.CheckBox();
            this.gb_auto = new System.Windows.Forms.GroupBox();
            this.timer_auto = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.status_main = new System.Windows.Forms.ToolStripStatusLabel();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.nd_span)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nd_diff)).BeginInit();
            this.gb_auto.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lab_sel
            // 
            this.lab_sel.AutoSize = true;
            this.lab_sel.Location = new System.Drawing.Point(106, 14);
            this.lab_sel.Name = "lab_sel";
            this.lab_sel.Size = new System.Drawing.Size(0, 12);
            this.lab_sel.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.LawnGreen;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(11, 202);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(255, 59);
            this.label2.TabIndex = 2;
            this.label2.Text = "原理：\r\n定时访问百度等网站，抓取时间，自动校时。\r\n本软件绝无广告、弹出框等，请放心使用。";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab_status
            // 
            this.lab_status.AutoSize = true;
            this.lab_status.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_status.ForeColor = System.Drawing.Color.Green;
            this.lab_status.Location = new System.Drawing.Point(7, 40);
            this.lab_status.Name = "lab_status";
            this.lab_status.Size = new System.Drawing.Size(186, 22);
            this.lab_status.TabIndex = 3;
            this.lab_status.Text = "请点击上面按钮获取时间";
            // 
            // btn_gettime
            // 
            this.btn_gettime.Location = new System.Drawing.Point(12, 9);
            this.btn_gettime.Name = "btn_gettime";
            this.btn_gettime.Size = new System.Drawing.Size(88, 23);
            this.btn_gettime.TabIndex = 4;
            this.btn_gettime.Text = "校准当前时间";
            this.btn_gettime.UseVisualStyleBackColor = true;
            this.btn_gettime.Click += new System.EventHandler(this.btn_gettime_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(179, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "每隔           秒自动校准时间";
            // 
            // nd_span
            // 
            this.nd_span.Location = new System.Drawing.Point(43, 22);
            this.nd_span.Name = "nd_span";
            this.nd_span.Size = new System.Drawing.Size(51, 21);
            this.nd_span.TabIndex = 6;
            this.nd_span.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // nd_diff
            // 
            this.nd_diff.Location = new System.Drawing.Point(64, 49);
            this.nd_diff.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nd_diff.Name = "nd_diff";
            this.nd_diff.Size = new System.Drawing.Size(51, 21);
            this.nd_diff.TabIndex = 8;
            this.nd_diff.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(215, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "误差小于           秒，不用校准时间";
            // 
            // chk_auto
            // 
            this.chk_auto.AutoSize = true;
            this.chk_auto.Location = new System.Drawing.Point(24, 108);
            this.chk_auto.Name = "chk_auto";
            this.chk_auto.Size = new System.Drawing.Size(96, 16);
            this.chk_auto.TabIndex = 9;
            this.chk_auto.Text = "自动校准时间";
            this.chk_auto.UseVisualStyleBackColor = true;
            this.chk_auto.CheckedChanged += new System.EventHandler(this.chk_auto_CheckedChanged);
            // 
            // gb_auto
            // 
            this.gb_auto.Controls.Add(this.nd_diff);
            this.gb_auto.Controls.Add(this.nd_span);
            this.gb_auto.Controls.Add(this.label4);
            this.gb_auto.Controls.Add(this.label5);
            this.gb_auto.Location = new System.Drawing.Point(12, 109);
            this.gb_auto.Name = "gb_auto";
            this.gb_auto.Size = new System.Drawing.Size(254, 81);
            this.gb_auto.TabIndex = 10;
            this.gb_auto.TabStop = false;
            // 
            // timer_auto
            // 
            this.timer_auto.Enabled = true;
            this.timer_auto.Interval = 1000;
            this.timer_auto.Tick += new System.EventHandler(this.timer_auto_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.status_main});
            this.statusStrip1.Location = new System.Drawing.Point(0, 275);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(278, 22);
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // status_main
            // 
            this.status_main.Name = "status_main";
            this.status_main.Size = new System.Drawing.Size(263, 17);
            this.status_main.Spring = true;
            this.status_main.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(213, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(55, 28);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(278, 297);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.chk_auto);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gb_auto);
            this.Controls.Add(this.btn_gettime);
            this.Controls.Add(this.lab_status);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lab_sel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动校时软件 示例科技有限公司";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.nd_span)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nd_diff)).EndInit();
            this.gb_auto.ResumeLayout(false);
            this.gb_auto.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lab_sel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lab_status;
        private System.Windows.Forms.Button btn_gettime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nd_span;
        private System.Windows.Forms.NumericUpDown nd_diff;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chk_auto;
        private System.Windows.Forms.GroupBox gb_auto;
        private System.Windows.Forms.Timer timer_auto;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel status_main;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
