namespace QUAREDOR_Pack
{
    partial class Formduan
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn_saveApachePort;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_saveMysqlPort;
        private System.Windows.Forms.TextBox numberytextBox1;
        private System.Windows.Forms.Label label5;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Formduan));
            this.btn_saveApachePort = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_saveMysqlPort = new System.Windows.Forms.Button();
            this.numberytextBox1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_saveApachePort
            // 
            this.btn_saveApachePort.Location = new System.Drawing.Point(219, 30);
            this.btn_saveApachePort.Name = "btn_saveApachePort";
            this.btn_saveApachePort.Size = new System.Drawing.Size(75, 23);
            this.btn_saveApachePort.TabIndex = 24;
            this.btn_saveApachePort.Text = "保存";
            this.btn_saveApachePort.UseVisualStyleBackColor = true;
            this.btn_saveApachePort.Click += new System.EventHandler(this.btn_saveApachePort_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(104, 31);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(111, 21);
            this.textBox1.TabIndex = 23;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F);
            this.label4.Location = new System.Drawing.Point(46, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 22;
            this.label4.Text = "Web端口：";
            // 
            // btn_saveMysqlPort
            // 
            this.btn_saveMysqlPort.Location = new System.Drawing.Point(219, 59);
            this.btn_saveMysqlPort.Name = "btn_saveMysqlPort";
            this.btn_saveMysqlPort.Size = new System.Drawing.Size(75, 23);
            this.btn_saveMysqlPort.TabIndex = 27;
            this.btn_saveMysqlPort.Text = "保存";
            this.btn_saveMysqlPort.UseVisualStyleBackColor = true;
            this.btn_saveMysqlPort.Click += new System.EventHandler(this.btn_saveMysqlPort_Click);
            // 
            // numberytextBox1
            // 
            this.numberytextBox1.Location = new System.Drawing.Point(104, 60);
            this.numberytextBox1.Name = "numberytextBox1";
            this.numberytextBox1.Size = new System.Drawing.Size(111, 21);
            this.numberytextBox1.TabIndex = 26;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F);
            this.label5.Location = new System.Drawing.Point(46, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 25;
            this.label5.Text = "MySQL端口：";
            // 
            // Formduan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 102);
            this.Controls.Add(this.btn_saveMysqlPort);
            this.Controls.Add(this.numberytextBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btn_saveApachePort);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Formduan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "端口设置";
            this.Load += new System.EventHandler(this.Formduan_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
