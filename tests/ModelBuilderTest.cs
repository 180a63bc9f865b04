/*
 * Runs ModelBuilder with the test class itself as reader, writer and progress sink. Each callback
 * appends to one log string, so a single assertion checks both the order of calls and the values
 * passed.
 */
#:package xunit.v3@3.2.2
#:project ../src/TALDANEX/TALDANEX.Build.DataBuilder
using TALDANEX.Build;
using TALDANEX.Entities.DataModel;
using TALDANEX.Types;
using Xunit;
using Range = TALDANEX.Types.Range;

public class ModelBuilderTests : IBlockReader, IBlockWriter, IProgress
{
  private string m_Log = "";
  public byte[] Read(int level, int col, int row, Range range)
  {
    // A null block appears on the diagonal, and the expected log has no write for that cell.
    return col == row ? null : new byte[1];
  }
  public void Write(int level, int col, int row, Range range, byte[] data)
  {
    m_Log += string.Join(" ", level, col, row, range.XLow, range.YLow, range.XHigh, range.YHigh) + ";";
  }
  public void ProgressBegin(string alias)
  {
    m_Log += alias + ";";
  }
  public void Progress(double percent, string alias)
  {
    m_Log += percent * 100 + alias + ";";
  }
  public void ProgressEnd()
  {
    m_Log += "end;";
  }
  [Fact]
  public void ExcuteWritesBlocksOfCellsOverlappingRange()
  {
    new ModelBuilder(new DGModel { Alias = "m", GlobalRange = new Range(1, 1, 5, 5), TopLevelSize = 4, BeginLevel = 1, EndLevel = 2 }, this, this, new Range(2.5, 1.5, 4, 2), this).Excute();
    // With root corner (1,1) and window (2.5,1.5)-(4,2), level 1 (side 2) covers cells (0,0) and
    // (1,0), and level 2 (side 1) covers (1,0) and (2,0). These are four cells, but (0,0) reads
    // null, so only three writes and three progress fractions (0.25, 0.5, 0.75) appear.
    Assert.Equal("m;1 1 0 3 1 5 3;25m;2 1 0 2 1 3 2;50m;2 2 0 3 1 4 2;75m;end;", m_Log);
  }
}
