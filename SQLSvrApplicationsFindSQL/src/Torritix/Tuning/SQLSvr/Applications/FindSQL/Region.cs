using System;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// Region
    /// </summary>
	public class Region
	{
        /// <summary>
        /// Start Index
        /// </summary>
		public int StartIndex;
		
        /// <summary>
        /// EndIndex
        /// </summary>
        public int EndIndex;
		
        /// <summary>
        /// Magnitude of this region
        /// </summary>
		public double Maganitude;

        /// <summary>
        /// Flag that states whether this region is the first region
        /// </summary>
        public bool IsFirstRegion;
        
        /// <summary>
        /// The result for this region, -1 when not set
        /// </summary>
		public int Answer = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aStartIndex"></param>
        /// <param name="aEndIndex"></param>
		public Region(int aStartIndex, int aEndIndex)
		{
			// Only the bounds are set here; Maganitude and IsFirstRegion keep their defaults, and
			// Answer stays -1 until a caller sets it.
			StartIndex = aStartIndex;
			// No check is made that EndIndex is at least StartIndex, so an empty or inverted range
			// is stored as given.
			EndIndex = aEndIndex;
		}
	}
}
