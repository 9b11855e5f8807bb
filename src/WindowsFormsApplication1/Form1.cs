/*
 * Builds a 5-column, 8-row grid and gives it to a CellOperate, which handles cell clicks. The
 * merge button sends the four typed bounds and an optional value to CellOperate.MergeCell.
 */
using System;
using System.Windows.Forms;
using DataGridViewOperate.DataGridViewOperate;

namespace DataGridViewOperate
{
	/// <summary>
	/// 主窗口：在表格中输入合并区域，合并单元格
	/// </summary>
	/// <remarks></remarks>
	public partial class Form1 : Form
	{

		CellOperate cellOperate;

		public Form1()
		{
			InitializeComponent();
			dataGridView1.ColumnCount = 5;
			dataGridView1.RowCount = 8;
			cellOperate = new CellOperate(dataGridView1);
			dataGridView1.CellClick += cellOperate.Dgv_CellClick;
		}

		/// <summary>
		/// 按输入的区域合并单元格，值为空时使用区域内现有的值
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		private void btnMerge_Click(object sender, EventArgs e)
		{
			//Mono 的 NumericUpDown 会漏掉第一次键入的值，所以直接读取输入框的文本
			int top = int.Parse(nudTop.Text);
			int left = int.Parse(nudLeft.Text);
			int bottom = int.Parse(nudBottom.Text);
			int right = int.Parse(nudRight.Text);
			// An empty box becomes null, so MergeCell keeps the range's existing value. The ref
			// locals are not read afterwards.
			cellOperate.MergeCell(ref top, ref left, ref bottom, ref right, txtValue.Text == "" ? null : txtValue.Text);
		}
	}
}
