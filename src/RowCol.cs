/// <summary>
/// Holds a mutable row and column pair, both set by the constructor.
/// </summary>
internal class RowCol
{
	public int row;

	public int col;

	public RowCol(int row, int col)
	{
		this.row = row;
		this.col = col;
	}
}
