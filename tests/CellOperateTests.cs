/*
 * Tests CellOperate with xUnit, both on bare grids and through Form1's named controls. They cover
 * value filling, read-only marking, clipping to grid bounds, painting without inner lines, text
 * drawn after scrolling, and click highlighting.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataGridViewOperate;
using DataGridViewOperate.DataGridViewOperate;
using Xunit;

public class CellOperateTests
{
	static DataGridView NewGrid(int cols, int rows)
	{
		var dgv = new DataGridView { AllowUserToAddRows = false, ColumnCount = cols };
		dgv.RowCount = rows;
		return dgv;
	}

	static void Merge(CellOperate op, int top, int left, int bottom, int right, object value = null)
	{
		// Copies the bounds into locals so callers can pass literal values to MergeCell's ref
		// parameters.
		op.MergeCell(ref top, ref left, ref bottom, ref right, value);
	}

	static T Find<T>(Form form, string name) where T : Control
	{
		// Searches nested containers, since the inputs sit inside a FlowLayoutPanel; a missing
		// name throws.
		return (T)form.Controls.Find(name, true)[0];
	}

	[Fact]
	public void Form1_MergesEnteredRange_AndClickColoursTheBlockBlue()
	{
		using (var form = new Form1())
		{
			form.Show();
			var grid = Find<DataGridView>(form, "dataGridView1");
			// Only one cell of the rows 1..2, columns 0..2 block has a value, so the merge must
			// spread "AB" to all six cells.
			grid[1, 2].Value = "AB";
			Find<NumericUpDown>(form, "nudTop").Value = 1;
			Find<NumericUpDown>(form, "nudBottom").Value = 2;
			Find<NumericUpDown>(form, "nudRight").Value = 2;
			Find<Button>(form, "btnMerge").PerformClick();
			// nudLeft and nudRight keep 0 and 2, so row 3, columns 0..2 is merged with "X".
			Find<NumericUpDown>(form, "nudTop").Value = 3;
			Find<NumericUpDown>(form, "nudBottom").Value = 3;
			Find<TextBox>(form, "txtValue").Text = "X";
			Find<Button>(form, "btnMerge").PerformClick();

			// OnCellClick is protected, so reflection raises CellClick on column 0, row 2, inside
			// the first block, which must turn that block blue but not row 3.
			typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 2) });

			for (int col = 0; col <= 2; col++)
			{
				Assert.Equal("X", grid[col, 3].Value);
				for (int row = 1; row <= 2; row++)
				{
					Assert.Equal("AB", grid[col, row].Value);
					Assert.Equal(Color.Blue, grid[col, row].Style.BackColor);
				}
			}
			Assert.Null(grid[0, 0].Value);
			Assert.NotEqual(Color.Blue, grid[0, 3].Style.BackColor);
		}
	}

	[Fact]
	public void MergeCell_WithValue_FillsOnlyTheRange_ReadOnly()
	{
		var grid = NewGrid(4, 4);
		Merge(new CellOperate(grid), 1, 1, 2, 2, "v");
		foreach (DataGridViewRow row in grid.Rows)
		{
			foreach (DataGridViewCell cell in row.Cells)
			{
				// Only rows 1..2 and columns 1..2 get "v" and become read-only.
				bool inRange = cell.RowIndex >= 1 && cell.RowIndex <= 2 && cell.ColumnIndex >= 1 && cell.ColumnIndex <= 2;
				Assert.Equal(inRange ? "v" : null, cell.Value);
				Assert.Equal(inRange, cell.ReadOnly);
			}
		}
	}

	[Fact]
	public void MergeCell_WithoutValue_TakesFirstValueRowByRow_OrStaysEmpty()
	{
		var grid = NewGrid(4, 4);
		var op = new CellOperate(grid);
		// Scanned row by row, column 2 of row 1 comes before column 1 of row 2, so "first" wins.
		grid[2, 1].Value = "first";
		grid[1, 2].Value = "later";
		Merge(op, 1, 1, 2, 2);
		Merge(op, 3, 0, 3, 3);
		Assert.Equal("first", grid[1, 2].Value);
		Assert.Equal("first", grid[1, 1].Value);
		// A range with no value stays null but is still read-only.
		Assert.Null(grid[0, 3].Value);
		Assert.True(grid[0, 3].ReadOnly);
	}

	[Theory]
	[InlineData(-2, -2, 1, 1)]
	[InlineData(2, 2, 9, 9)]
	public void MergeCell_CutsRangeToGrid(int top, int left, int bottom, int right)
	{
		var grid = NewGrid(4, 4);
		Merge(new CellOperate(grid), top, left, bottom, right, "v");
		Assert.Equal(4, grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Count(c => "v".Equals(c.Value)));
	}

	[Fact]
	public void Painting_DrawsMergedBlockWithoutInnerGridLines_AndIgnoresRangesOutside()
	{
		using (var form = new Form())
		{
			var grid = NewGrid(4, 4);
			grid.Dock = DockStyle.Fill;
			form.Controls.Add(grid);
			var op = new CellOperate(grid);
			Merge(op, 0, 0, 1, 1);
			//完全在表格外的区域不合并，否则画合并区域时会出错
			Merge(op, 4, 0, 5, 3);
			Merge(op, 0, 4, 3, 5);
			form.Show();
			var bmp = new Bitmap(grid.Width, grid.Height);
			grid.DrawToBitmap(bmp, new Rectangle(0, 0, grid.Width, grid.Height));
			Rectangle merged = grid.GetCellDisplayRectangle(0, 0, false);
			Rectangle plain = grid.GetCellDisplayRectangle(0, 2, false);
			int gridColor = grid.GridColor.ToArgb();

			// Cell [0,0]'s right and bottom edges lie inside the 2×2 block, so they are not drawn
			// in the grid colour.
			Assert.NotEqual(gridColor, bmp.GetPixel(merged.Right - 1, merged.Top + merged.Height / 2).ToArgb());
			Assert.NotEqual(gridColor, bmp.GetPixel(merged.Left + merged.Width / 2, merged.Bottom - 1).ToArgb());
			Assert.Equal(gridColor, bmp.GetPixel(plain.Right - 1, plain.Top + plain.Height / 2).ToArgb());
			Assert.Equal(gridColor, bmp.GetPixel(plain.Left + plain.Width / 2, plain.Bottom - 1).ToArgb());
		}
	}

	[Fact]
	public void Painting_ScrolledPastTopLeftCell_StillDrawsTextInsideBlock()
	{
		using (var form = new Form { ClientSize = new Size(400, 150) })
		{
			var grid = NewGrid(3, 20);
			grid.Dock = DockStyle.Fill;
			form.Controls.Add(grid);
			// Rows 0..15 are taller than the 150-pixel form can show.
			Merge(new CellOperate(grid), 0, 0, 15, 1, "XXXX");
			form.Show();
			//滚动到第6行以后，合并区域的中心在第7、8行之间
			grid.CurrentCell = grid[2, 10];
			var bmp = new Bitmap(grid.Width, grid.Height);
			grid.DrawToBitmap(bmp, new Rectangle(0, 0, grid.Width, grid.Height));

			bool textFound = false;
			// Finding any pixel in the text colour within the first two columns shows the block's
			// text was drawn in view.
			for (int x = grid.RowHeadersWidth; x < grid.RowHeadersWidth + 2 * grid.Columns[0].Width; x++)
			{
				for (int y = grid.ColumnHeadersHeight; y < grid.Height - 1; y++)
				{
					textFound |= bmp.GetPixel(x, y).ToArgb() == grid.DefaultCellStyle.ForeColor.ToArgb();
				}
			}
			Assert.True(textFound);
		}
	}

	[Fact]
	public void Click_OnPlainCellOrHeader_ColoursNothing()
	{
		var grid = NewGrid(4, 4);
		var op = new CellOperate(grid);
		Merge(op, 1, 1, 2, 2, "v");
		// Column -1 and row -1 are header clicks; none of these may colour cells.
		op.Dgv_CellClick(grid, new DataGridViewCellEventArgs(3, 3));
		op.Dgv_CellClick(grid, new DataGridViewCellEventArgs(-1, 1));
		op.Dgv_CellClick(grid, new DataGridViewCellEventArgs(1, -1));
		foreach (DataGridViewRow row in grid.Rows)
		{
			foreach (DataGridViewCell cell in row.Cells)
			{
				Assert.NotEqual(Color.Blue, cell.Style.BackColor);
			}
		}
	}
}
