/*
 * Copies blocks of one model from a reader to a writer, cell by cell, over a quadtree built from
 * the model's settings and the given range. Levels run from BeginLevel to EndLevel; for each cell
 * its bounds are computed, its data read, and the data written only when the reader returns some.
 * Progress is reported per written cell, between ProgressBegin and ProgressEnd.
 */
using System;
using TALDANEX.Entities.DataModel;
using TALDANEX.Types;
using TALDANEX.Math;

namespace TALDANEX.Build
{
  public class ModelBuilder
  {
    private DGModel m_Model;
    private IBlockReader m_BlockReader;
    private IBlockWriter m_BlockWriter;
    private Range m_Range;
    private IProgress m_Progress;
    public ModelBuilder(DGModel model, IBlockReader blockreader, IBlockWriter bw, Range range, IProgress progress)
    {
      m_Model = model;
      m_BlockReader = blockreader;
      m_BlockWriter = bw;
      m_Range = range;
      m_Progress = progress;
    }
    public void Excute()
    {
      double x1, y1, x2, y2;
      double percent = 0;
      // The tree spans the model's global extent; the bounds set below come from the range passed
      // to the constructor.
      TALDANEXQuadtree tree = new TALDANEXQuadtree(QuadRange.Custom(m_Model.GlobalRange.XLow, m_Model.GlobalRange.YLow, m_Model.GlobalRange.XHigh, m_Model.GlobalRange.YHigh));
      tree.CellSize = m_Model.CellSize;
      tree.TopSizeZeroLevel = (int)m_Model.TopLevelSize;
      tree.XLow = m_Range.XLow;
      tree.YLow = m_Range.YLow;
      tree.XHigh = m_Range.XHigh;
      tree.YHigh = m_Range.YHigh;
      tree.RasterWidth = m_Model.Width;
      tree.RasterHeight = m_Model.Height;
      tree.RasterScale = m_Model.Scale;
      // Each written cell adds 1/total to percent; for example, 200 cells gives 0.005 per cell.
      double total = tree.CountAllCell(m_Model.BeginLevel, m_Model.EndLevel);
      m_Progress.ProgressBegin(m_Model.Alias);
      for (int level = m_Model.BeginLevel; level <= m_Model.EndLevel; level++)
      {
        double[,] coords = tree.CalcAllCellCoords(level);
        for (int i = 0; i < coords.GetLength(0); i++)
        {
          tree.CalcCellPoint(level, (int)coords[i, 0], (int)coords[i, 1], out x1, out y1, out x2, out y2);
          Range cellrange = new Range(x1, y1, x2, y2);
          // The cell indices are stored as doubles in coords and truncated to int here.
          byte[] data = m_BlockReader.Read(level, (int)coords[i, 0], (int)coords[i, 1], cellrange);
          if (data != null)
          {
            m_BlockWriter.Write(level, (int)coords[i, 0], (int)coords[i, 1], cellrange, data);
          }
          // Cells with null data are neither written nor counted toward progress.
          if (data == null)
            continue;
          percent += (1 / total);
          m_Progress.Progress(percent, m_Model.Alias);
        }
        
      }
      m_Progress.ProgressEnd();
    
    }
  }
}
