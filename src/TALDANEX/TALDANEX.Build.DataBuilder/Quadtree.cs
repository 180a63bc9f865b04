/*
 * Maps quadtree cells to coordinates inside a root rectangle. At level n a cell's side is
 * TopSizeZeroLevel divided by 2^n. CalcCellPoint turns a level, column and row into that cell's
 * bounds. CalcAllCellCoords lists the cells touching the window held in XLow..YHigh, and
 * CountAllCell adds up those counts over a span of levels.
 */
using TALDANEX.Types;

namespace TALDANEX.Math
{
  public class QuadRange
  {
    public static Range Custom(double xlow, double ylow, double xhigh, double yhigh)
    {
      return new Range(xlow, ylow, xhigh, yhigh);
    }
  }
  public class TALDANEXQuadtree
  {
    private Range m_Root;
    public double CellSize, TopSizeZeroLevel, XLow, YLow, XHigh, YHigh, RasterWidth, RasterHeight, RasterScale;
    public TALDANEXQuadtree(Range root)
    {
      m_Root = root;
    }
    public void CalcCellPoint(int level, int col, int row, out double x1, out double y1, out double x2, out double y2)
    {
      // The shift keeps level between 0 and 30. Example: top size 4 at level 2 gives side 1.
      double side = TopSizeZeroLevel / (1 << level);
      x1 = m_Root.XLow + col * side;
      y1 = m_Root.YLow + row * side;
      x2 = x1 + side;
      y2 = y1 + side;
    }
    public double[,] CalcAllCellCoords(int level)
    {
      double side = TopSizeZeroLevel / (1 << level);
      // Floor picks the cell that holds the window's low edge. Example: XLow 2.5 with root XLow 1
      // and side 1 gives column 1.
      int col = (int)System.Math.Floor((XLow - m_Root.XLow) / side);
      int row = (int)System.Math.Floor((YLow - m_Root.YLow) / side);
      // Ceiling leaves out a cell that only starts on the high edge. With XHigh 4, 4 − 1 = 3, so
      // the end is 3 and columns 1..2 are covered.
      int cols = (int)System.Math.Ceiling((XHigh - m_Root.XLow) / side) - col;
      int rows = (int)System.Math.Ceiling((YHigh - m_Root.YLow) / side) - row;
      double[,] coords = new double[cols * rows, 2];
      for (int i = 0; i < cols * rows; i++)
      {
        // Entries run row by row with the column changing fastest. Column and row are stored as
        // doubles.
        coords[i, 0] = col + i % cols;
        coords[i, 1] = row + i / cols;
      }
      return coords;
    }
    public int CountAllCell(int beginLevel, int endLevel)
    {
      int count = 0;
      for (int level = beginLevel; level <= endLevel; level++)
        count += CalcAllCellCoords(level).GetLength(0);
      return count;
    }
  }
}
