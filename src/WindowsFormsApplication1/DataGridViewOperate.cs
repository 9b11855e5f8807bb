/*
 * Merges rectangular blocks of DataGridView cells and paints each block as one cell. MergeCell
 * clamps the requested block to the grid, writes one value into every cell, makes them read-only,
 * tags each cell with the block, and records the block in a list. The constructor's CellPainting
 * handler takes over drawing for any cell inside a recorded block: it draws only the block's outer
 * bottom and right grid lines, then centres the text over the whole block. Dgv_CellClick is public
 * and not subscribed here, so a caller must attach it to CellClick for the whole block to turn
 * blue when clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DataGridViewOperate.DataGridViewOperate
{

    /// <summary>
    /// dataGridView 的一些操作
    /// </summary>
    /// <remarks></remarks>
	public class CellOperate
	{

		DataGridView dgv;
		List<MergeRange> lisCellRanges;

		public CellOperate(DataGridView dgv)
		{
			lisCellRanges = new List<MergeRange>();
			this.dgv = dgv;
			// The handler stays attached for the life of the grid, because nothing here removes
			// it.
			dgv.CellPainting += DGV_CellPainting;
		}

		/// <summary>
		/// 设置合并单元格区域
		/// </summary>
		/// <param name="top">合并区域的上边，范围从0开始</param>
		/// <param name="left">合并区域的左边，范围从0开始</param>
		/// <param name="bottom">合并区域的下边，范围从0开始</param>
		/// <param name="right">合并区域的右边，范围从0开始</param>
		/// <param name="value">合并后的单元格的值，
		/// 如果不指定，将使用现有合并范围内的任一单元格的值(离自己最近的)，如果还没有，则使用空字符串。</param>
		/// <remarks></remarks>
		public void MergeCell(ref int top, ref int left, ref int bottom, ref int right, object value = null)
		{
			MergeRange cellRange = new MergeRange(top, left, bottom, right);
			//调整合法性数据，如果不合法，则直接返回
			if (IsRangeValid(ref cellRange))
			{
				// Cell values and tags are set before the block is listed, so painting only sees
				// blocks whose cells are already filled.
				SetMergeCell(cellRange, value);
				lisCellRanges.Add(cellRange);
			}
		}

		/// <summary>
		/// 设置合并的单元格值
		/// </summary>
		/// <param name="cellRange"></param>
		/// <param name="mergeCellValue"></param>
		/// <remarks></remarks>
		private void SetMergeCell(MergeRange cellRange, object mergeCellValue = null)
		{
			//如果没有指定值，则找遍所有合并区域，看有没有单元格值不为空的，有的话即用它
			if (mergeCellValue == null)
			{
				// With no value given, the first non-null cell is used, scanning rows from top to
				// bottom and columns from left to right. For example, in block (0,0)-(1,1) where
				// only column 1 of row 0 has a value, that value is used. If every cell is null,
				// the value stays null and every cell is set to null.
				bool blfind = false;
				for (int row = cellRange.Top; row <= cellRange.Bottom; row++)
				{
					for (int col = cellRange.Left; col <= cellRange.Right; col++)
					{
						if (dgv[col, row].Value != null)
						{
							mergeCellValue = dgv[col, row].Value;
							blfind = true;
							break;
						}
					}
					if (blfind)
					{
						break;
					}
				}
			}

			//实施合并，将所有单元格的值设为相同
			for (int row = cellRange.Top; row <= cellRange.Bottom; row++)
			{
				for (int col = cellRange.Left; col <= cellRange.Right; col++)
				{
					dgv[col, row].Value = mergeCellValue;
					dgv[col, row].ReadOnly = true;
					// The tag holds a boxed copy of the struct, which Dgv_CellClick reads back.
					dgv[col, row].Tag = cellRange;
				}
			}
		}

		/// <summary>
		/// 判断合并区域的合理性，如果合理，还要将不合理数据调整成合理数据
		/// </summary>
		/// <param name="cellRange"></param>
		/// <returns>合理返回true,不合理则返回false</returns>
		/// <remarks></remarks>
		private bool IsRangeValid(ref MergeRange cellRange)
		{
			int rowsCount = dgv.Rows.Count;
			int colsCount = dgv.Columns.Count;

			if (rowsCount == 0 | colsCount == 0)
			{
				//当前DGV没有包含任何行或列，不能进行合并操作
				return false;
			}

			// Blocks lying wholly outside the grid are rejected, while blocks lying partly outside
			// are clamped. For example, top -2 and bottom 5 on a 3-row grid become rows 0 to 2.
			if (cellRange.Top > (rowsCount - 1))
			{
				//合并区域完全超出DGV的下边，直接返回
				return false;
			}

			if (cellRange.Left > (colsCount - 1))
			{
				//合并区域完全超出DGV的右边，直接返回
				return false;
			}

			if (cellRange.Bottom < 0)
			{
				//合并区域完全超出DGV的上边，直接返回
				return false;
			}

			if (cellRange.Right < 0)
			{
				//合并区域完全超出DGV的左边，直接返回
				return false;
			}

			//将 左、上、下、右 调整到有效范围内
			if (cellRange.Top < 0)
			{
				cellRange.Top = 0;
			}

			if (cellRange.Left < 0)
			{
				cellRange.Left = 0;
			}

			if (cellRange.Bottom > (rowsCount - 1))
			{
				cellRange.Bottom = (rowsCount - 1);
			}

			if (cellRange.Right > (colsCount - 1))
			{
				cellRange.Right = (colsCount - 1);
			}

			return true;
		}

		/// <summary>
		/// 检查当前单元格是否在合并单元格的链表中
		/// </summary>
		/// <param name="rowIndex"></param>
		/// <param name="colIndex"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		private int IsCurCellInRange(int rowIndex, int colIndex)
		{
			int lpIdx;
			// This is a linear search where the first listed block containing the cell wins. It
			// returns that block's list index, or -1.
			for (lpIdx = 0; lpIdx <= (lisCellRanges.Count - 1); lpIdx++)
			{
				if (lisCellRanges[lpIdx].Top <= rowIndex & rowIndex <= lisCellRanges[lpIdx].Bottom)
				{
					if (lisCellRanges[lpIdx].Left <= colIndex & colIndex <= lisCellRanges[lpIdx].Right)
					{
						return lpIdx;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// 自定义合并单元格的画法
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		private void DGV_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			using (Brush gridBrush = new SolidBrush(dgv.GridColor))
			{
				//Create a brush using the cell's back color
				using (Brush cellBackColor = new SolidBrush(e.CellStyle.BackColor))
				{
					using (Brush cellForeColor = new SolidBrush(e.CellStyle.ForeColor))
					using (Pen cellBorderPen = new Pen(gridBrush))
					{
						// Header cells have index -1, and blocks are clamped to 0 or more, so
						// headers never match and keep default painting.
						int indexCur = IsCurCellInRange(e.RowIndex, e.ColumnIndex);

						if (indexCur == -1)
						{
							//当前单元格不在合并单元格的链表中,直接返回
							return;
						}

						//Erases the cell by filling it with a certain color
						e.Graphics.FillRectangle(cellBackColor, e.CellBounds);

						//如果当前单元格是合并区域内的最下边那行，划一条线
						//====
						if (e.RowIndex == this.lisCellRanges[indexCur].Bottom)
						{
							// Only the block's bottom row and right column get grid lines, so the
							// inner borders are erased and the block reads as one cell.
							e.Graphics.DrawLine(cellBorderPen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
						}

						//如果当前单元格是合并区域内的最后一列，划一条线
						//|
						if (e.ColumnIndex == this.lisCellRanges[indexCur].Right)
						{
							e.Graphics.DrawLine(cellBorderPen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
						}

						// Setting Handled stops the grid's default painting, so the cell's own
						// value is not drawn.
						e.Handled = true;

						foreach (var item in lisCellRanges)
						{
							//合并区域的单元格滚出显示范围时取不到显示位置，所以由当前单元格的位置推算
							Rectangle leftTopCellRect = e.CellBounds;
							Rectangle rightBottomCellRect = e.CellBounds;
							// Cell positions are derived from column widths. Example: the current
							// cell is in column 3 at X=300, all widths are 100, and the block
							// spans columns 1-4. The left edge moves back by columns 1 and 2 to
							// X=100, and the right rectangle moves forward by column 4 to X=400,
							// ending at 500. Hidden columns count as zero width.
							for (int col = Math.Min(item.Left, e.ColumnIndex); col <= Math.Max(item.Right, e.ColumnIndex); col++)
							{
								int width = dgv.Columns[col].Visible ? dgv.Columns[col].Width : 0;
								leftTopCellRect.X += (col < item.Left ? width : 0) - (col < e.ColumnIndex ? width : 0);
								rightBottomCellRect.X += (col <= item.Right ? width : 0) - (col <= e.ColumnIndex ? width : 0);
							}
							for (int row = Math.Min(item.Top, e.RowIndex); row <= Math.Max(item.Bottom, e.RowIndex); row++)
							{
								int height = dgv.Rows[row].Visible ? dgv.Rows[row].Height : 0;
								leftTopCellRect.Y += (row < item.Top ? height : 0) - (row < e.RowIndex ? height : 0);
								rightBottomCellRect.Y += (row <= item.Bottom ? height : 0) - (row <= e.RowIndex ? height : 0);
							}

							Rectangle reg = new Rectangle(leftTopCellRect.Left, leftTopCellRect.Top, rightBottomCellRect.Right - leftTopCellRect.Left, rightBottomCellRect.Bottom - leftTopCellRect.Top);

							//画文本
							string strCellValue;
							try
							{
								// The text comes from the block's top-left cell. A null value
								// throws and falls back to an empty string.
								strCellValue = dgv.Rows[item.Top].Cells[item.Left].Value.ToString().Trim();
							}
							catch (Exception)
							{
								strCellValue = "";
							}
							SizeF drawStringSize = e.Graphics.MeasureString(strCellValue, e.CellStyle.Font);
							// The text is centred in the block rectangle using its measured size.
							e.Graphics.DrawString(strCellValue, e.CellStyle.Font, cellForeColor, reg.Left + (reg.Width - drawStringSize.Width) / 2f, reg.Top + (reg.Height - drawStringSize.Height) / 2f, StringFormat.GenericDefault);
						}

					}
				}
			}
		}

		/// <summary>
		/// 点击时，单元格的变色处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		public void Dgv_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Clicks on header rows or columns carry negative indexes and are ignored.
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			DataGridViewCell cellCurrent = dgv[e.ColumnIndex, e.RowIndex];
			//搜索整个合并单元格链表，如果点击的区域是合并区域，则将整个格子变色
			//====对之前变色的区域不做处理
			if (cellCurrent.Tag != null & cellCurrent.Tag is MergeRange)
			{
				MergeRange curRange = (MergeRange)cellCurrent.Tag;
				for (int row = curRange.Top; row <= curRange.Bottom; row++)
				{
					for (int col = curRange.Left; col <= curRange.Right; col++)
					{
						// The colour is never reset, so previously clicked blocks stay blue.
						dgv[col, row].Style.BackColor = System.Drawing.Color.Blue;
					}
				}
			}
		}

		//结构体变量
		private struct MergeRange
		{

			private DataGridView dgv;

			public int Top;
			public int Left;
			public int Bottom;
			public int Right;

			public MergeRange(int _top, int _left, int _bottom, int _right)
			{
				// This zeroes every field, including dgv, which is otherwise never assigned,
				// because a struct constructor must assign all fields.
				this = default(MergeRange);
				Top = _top;
				Left = _left;
				Bottom = _bottom;
				Right = _right;
			}
		}
	}

}
