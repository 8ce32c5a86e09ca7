/*
 * Holds an index range set by the constructor, with public fields that callers fill in later.
 */
using ZenmeMex.SQLSvr.Business.Common.SQLWorkload;


namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
  public class Region
  {
      public int StartIndex;
      public int EndIndex;
      public double Maganitude;
      public bool IsFirstRegion;
      
      public int Answer = -1; // -1 -- indetermined
      /// <summary>
      /// Sets only the two indices, so Maganitude and IsFirstRegion keep their defaults of zero and
      /// false.
      /// </summary>
      public Region(int aStartIndex, int aEndIndex)
      {
          StartIndex = aStartIndex;
          EndIndex = aEndIndex;
      }
  }
}
