/*
 * Plain settings for one model build: its alias, global extent, level span, sizes and scale.
 */
using TALDANEX.Types;

namespace TALDANEX.Entities.DataModel
{
  public class DGModel
  {
    public string Alias;
    public Range GlobalRange;
    public int CellSize, Width, Height, BeginLevel, EndLevel;
    public double TopLevelSize;
    public float Scale;
  }
}
