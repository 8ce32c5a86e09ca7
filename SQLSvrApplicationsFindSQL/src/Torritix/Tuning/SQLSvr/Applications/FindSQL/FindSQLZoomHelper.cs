/*
 * Tracks chart zoom as an index into a list of how many items to display, where index 0 holds the
 * largest count. Reset or Initialize builds that list from a maximum plus the defaults 100, 50 and
 * 10. TryZoomOut and TryZoomIn then step the index and report the count at the new position. Until
 * Initialize has run, the zoom calls return 100 and false, and IsZoomMaxLevel and IsZoomMinLevel
 * return false.
 */
using System;
using System.Collections.Generic;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// Find SQL chart zoom helper.
    /// </summary>
    public class FindSQLZoomHelper
    {
        #region private member

        private const Int32 C_MinLevel = 0;
        /// <summary>
        /// Candidate counts in falling order; it is filled in the constructor and never changes
        /// afterwards.
        /// </summary>
        private readonly List<Int32> FDefaultLevelList;
        private readonly List<Int32> FCurrentZoomLevelList;
        private Int32 MaxLevel;
        private Int32 FCurrentLevel;
        private Boolean FInitialized;

        #endregion

        #region constructer
        public FindSQLZoomHelper()
        {
            FDefaultLevelList = new List<Int32>();
            FDefaultLevelList.Add(100);
            FDefaultLevelList.Add(50);
            FDefaultLevelList.Add(10);
            FCurrentZoomLevelList = new List<int>();
        }

        #endregion

        #region public property

        public Boolean Initialized
        {
            get { return FInitialized; }
        }

        /// <summary>Current Zoom Level</summary>
        public Int32 CurrentLevel
        {
            get { return FCurrentLevel; }
            private set
            {
                if (FCurrentLevel != value)
                {
                    FCurrentLevel = value;
                }
            }
        }

        #endregion

        #region public method
        /// <summary>
        /// Empties the list and drops Initialized, so the helper acts as new until Initialize is
        /// called again.
        /// </summary>
        public void Clear()
        {
            FCurrentZoomLevelList.Clear();
            MaxLevel = 0;
            FCurrentLevel = 0;
            FInitialized = false;
        }

        /// <summary>
        /// The maximum always becomes level 0, followed by each default strictly below it.
        /// Reset(80, -1) gives [80, 50, 10] with MaxLevel 2, Reset(100, -1) gives [100, 50, 10],
        /// and Reset(5, -1) gives [5] with MaxLevel 0. Reset does not set Initialized.
        /// </summary>
        public void Reset(Int32 aMaxDisplayNum, Int32 aCurrentDisplayNum)
        {
            FCurrentZoomLevelList.Clear();
            FCurrentZoomLevelList.Add(aMaxDisplayNum);
            foreach (int ZoomNum in FDefaultLevelList)
            {
                if (ZoomNum < aMaxDisplayNum)
                {
                    FCurrentZoomLevelList.Add(ZoomNum);
                }
            }
            MaxLevel = FCurrentZoomLevelList.Count - 1;
            if (CurrentLevel > MaxLevel)
            {
                CurrentLevel = MaxLevel;
            }
            // -1 means keep the current level, limited to MaxLevel. Any other value not in the
            // list makes IndexOf return -1, and level 0 is used instead.
            if (aCurrentDisplayNum != -1)
            {
                //if current display number is fixed. 
                CurrentLevel = Math.Max(C_MinLevel, FCurrentZoomLevelList.IndexOf(aCurrentDisplayNum));
            }
        }

        public void Initialize(Int32 aMaxDisplayNum, Int32 aCurrentDisplayNum)
        {
            Reset(aMaxDisplayNum, aCurrentDisplayNum);
            FInitialized = true;
        }

        /// <summary>
        /// Moves to the next, smaller count; at the last index the level stays and the current
        /// count comes back with false. With [80, 50, 10] at level 1, it returns 10 and true.
        /// </summary>
        public Boolean TryZoomOut(out Int32 aDisplayNumber)
        {
            //2011-09-09 Always set default displaing number when building a new chart instance. 
            if (!Initialized)
            {
                aDisplayNumber = FDefaultLevelList[0];
                return false;
            }

            Boolean aSuccess = false;
            if (CanZoomOut())
            {
                CurrentLevel += 1;
                aSuccess = true;
            }
            aDisplayNumber = FCurrentZoomLevelList[CurrentLevel];
            return aSuccess;
        }

        /// <summary>
        /// Moves to the previous, larger count; at level 0 it returns the largest count and false.
        /// </summary>
        public Boolean TryZoomIn(out Int32 aDisplayNumber)
        {
            //2011-09-09 Always set default displaing number when building a new chart instance. 
            if (!Initialized)
            {
                aDisplayNumber = FDefaultLevelList[0];
                return false;
            }

            Boolean aSuccess = false;
            if (CanZoomIn())
            {
                CurrentLevel -= 1;
                aSuccess = true;
            }
            aDisplayNumber = FCurrentZoomLevelList[CurrentLevel];
            return aSuccess;
        }

        /// <summary>
        /// Initialized is checked first, so the list is not indexed after Clear has emptied it.
        /// </summary>
        public Boolean IsZoomMaxLevel(Int32 aDisplayNumber)
        {
            return Initialized && aDisplayNumber.Equals(FCurrentZoomLevelList[MaxLevel]);
        }

        public Boolean IsZoomMinLevel(Int32 aDisplayNumber)
        {
            return Initialized && aDisplayNumber.Equals(FCurrentZoomLevelList[0]);
        }

        public Boolean CanZoomOut()
        {
            return CurrentLevel < MaxLevel;
        }

        public Boolean CanZoomIn()
        {
            return CurrentLevel > C_MinLevel;
        }

        /// <summary>
        /// Uses only the object count and the defaults. It checks 10 and then 50, never 100, and
        /// takes the first count whose eighth is at least aObjectCount, stopping when a default
        /// exceeds aMaxDisplayNum. With a maximum of 200, 1 object gives 10 and 5 objects give 50,
        /// while 7 objects fall back to 200. With a maximum of 30, 5 objects give 30, because 50
        /// ends the loop.
        /// </summary>
        public Int32 ZoomToDisplayNumber(Int32 aMaxDisplayNum, Int32 aObjectCount)
        {
            Int32 aDisplayNum = aMaxDisplayNum;
            //Set the default displaying number. Range [Max, 10].
            for (int i = FDefaultLevelList.Count - 1; i >= 1; i--)// From minium number. Min [10]
            {
                int aTempNum = FDefaultLevelList[i];
                if (aTempNum > aMaxDisplayNum) //Comment: have to handle. when zoom first time to the minium.
                {
                    break;
                }
                if (aObjectCount <= aTempNum * 0.125)
                {
                    aDisplayNum = aTempNum;
                    break; //use higher level of zoom.
                }
            }
            return aDisplayNum;
        }

        #endregion

    }
}
