namespace DataGridViewOperate
{
	partial class Form1
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.lblTop = new System.Windows.Forms.Label();
			this.nudTop = new System.Windows.Forms.NumericUpDown();
			this.lblLeft = new System.Windows.Forms.Label();
			this.nudLeft = new System.Windows.Forms.NumericUpDown();
			this.lblBottom = new System.Windows.Forms.Label();
			this.nudBottom = new System.Windows.Forms.NumericUpDown();
			this.lblRight = new System.Windows.Forms.Label();
			this.nudRight = new System.Windows.Forms.NumericUpDown();
			this.lblValue = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.btnMerge = new System.Windows.Forms.Button();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			//
			// dataGridView1
			//
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Name = "dataGridView1";
			//
			// flowLayoutPanel1
			//
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Controls.Add(this.lblTop);
			this.flowLayoutPanel1.Controls.Add(this.nudTop);
			this.flowLayoutPanel1.Controls.Add(this.lblLeft);
			this.flowLayoutPanel1.Controls.Add(this.nudLeft);
			this.flowLayoutPanel1.Controls.Add(this.lblBottom);
			this.flowLayoutPanel1.Controls.Add(this.nudBottom);
			this.flowLayoutPanel1.Controls.Add(this.lblRight);
			this.flowLayoutPanel1.Controls.Add(this.nudRight);
			this.flowLayoutPanel1.Controls.Add(this.lblValue);
			this.flowLayoutPanel1.Controls.Add(this.txtValue);
			this.flowLayoutPanel1.Controls.Add(this.btnMerge);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			//
			// lblTop
			//
			this.lblTop.AutoSize = true;
			this.lblTop.Name = "lblTop";
			this.lblTop.Text = "上";
			//
			// nudTop
			//
			this.nudTop.Name = "nudTop";
			this.nudTop.Width = 50;
			//
			// lblLeft
			//
			this.lblLeft.AutoSize = true;
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Text = "左";
			//
			// nudLeft
			//
			this.nudLeft.Name = "nudLeft";
			this.nudLeft.Width = 50;
			//
			// lblBottom
			//
			this.lblBottom.AutoSize = true;
			this.lblBottom.Name = "lblBottom";
			this.lblBottom.Text = "下";
			//
			// nudBottom
			//
			this.nudBottom.Name = "nudBottom";
			this.nudBottom.Width = 50;
			//
			// lblRight
			//
			this.lblRight.AutoSize = true;
			this.lblRight.Name = "lblRight";
			this.lblRight.Text = "右";
			//
			// nudRight
			//
			this.nudRight.Name = "nudRight";
			this.nudRight.Width = 50;
			//
			// lblValue
			//
			this.lblValue.AutoSize = true;
			this.lblValue.Name = "lblValue";
			this.lblValue.Text = "值";
			//
			// txtValue
			//
			this.txtValue.Name = "txtValue";
			//
			// btnMerge
			//
			this.btnMerge.Name = "btnMerge";
			this.btnMerge.Text = "合并";
			this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
			//
			// Form1
			//
			this.ClientSize = new System.Drawing.Size(640, 320);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Name = "Form1";
			this.Text = "合并单元格";
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.NumericUpDown nudTop;
		private System.Windows.Forms.Label lblLeft;
		private System.Windows.Forms.NumericUpDown nudLeft;
		private System.Windows.Forms.Label lblBottom;
		private System.Windows.Forms.NumericUpDown nudBottom;
		private System.Windows.Forms.Label lblRight;
		private System.Windows.Forms.NumericUpDown nudRight;
		private System.Windows.Forms.Label lblValue;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Button btnMerge;
	}
}
