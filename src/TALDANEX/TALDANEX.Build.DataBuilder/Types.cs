/*
 * Holds the rectangle type and the reader, writer and progress contracts, which identify a tile by
 * level, column, row and bounds.
 */
namespace TALDANEX.Types
{
  public class Range
  {
    /// <summary>
    /// The constructor keeps the corners in the order given, so the low corner must come first.
    /// </summary>
    public double XLow, YLow, XHigh, YHigh;
    public Range(double x1, double y1, double x2, double y2)
    {
      XLow = x1;
      YLow = y1;
      XHigh = x2;
      YHigh = y2;
    }
  }
  public interface IBlockReader
  {
    byte[] Read(int level, int col, int row, Range range);
  }
  public interface IBlockWriter
  {
    void Write(int level, int col, int row, Range range, byte[] data);
  }
  public interface IProgress
  {
    void ProgressBegin(string alias);
    void Progress(double percent, string alias);
    void ProgressEnd();
  }
}
