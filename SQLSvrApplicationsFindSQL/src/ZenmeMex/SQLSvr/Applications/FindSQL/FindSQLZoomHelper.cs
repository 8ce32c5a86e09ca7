/*
 * Tracks a stepped zoom over how many items are displayed. Initialize builds the level list from
 * the maximum count, followed by each default step of 100, 50 and 10 that is strictly smaller, and
 * sets the current level to the given count. TryZoomOut moves toward the end of the list, where
 * the smaller counts are, and TryZoomIn moves back toward index 0, the maximum; both report
 * whether the level moved. Before Initialize, or after Clear, the zoom calls fall back to 100 and
 * report no change.
 */
using System;
using System.Collections.Generic;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    public class FindSQLZoomHelper
    {
        #region Constructor

        /// <summary>
        /// Initialize keeps this descending order, so the level list falls from the maximum count
        /// downward. The TryZoom methods return the first entry, 100, when not initialized.
        /// </summary>
        public FindSQLZoomHelper()
        {
            FDefaultLevelList = new List<int>();
            FDefaultLevelList.Add(100);
            FDefaultLevelList.Add(50);
            FDefaultLevelList.Add(10);

            FCurrentZoomLevelList = new List<int>();
        }

        #endregion Constructor

        #region Member Variables

        /// <summary>
        /// Index 0 of the level list, which holds the maximum display count once initialized.
        /// </summary>
        private const Int32 C_MinLevel = 0;
        private readonly List<Int32> FDefaultLevelList;
        private readonly List<Int32> FCurrentZoomLevelList;
        /// <summary>
        /// Last valid index of the level list. It is 0 after Clear, or when no default step is
        /// below the maximum.
        /// </summary>
        private Int32 MaxLevel;
        private Int32 FCurrentLevel;
        private Boolean FInitialized;

        #endregion Member Variables

        #region Public Methods

        public Boolean Initialized
        {
            get { return FInitialized; }
        }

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

        public void Clear()
        {
            FCurrentZoomLevelList.Clear();
            MaxLevel = 0;
            FCurrentLevel = 0;
            FInitialized = false;
        }

        /// <summary>
        /// Example: max 75 and current 50 give [75, 50, 10], with MaxLevel 2 and CurrentLevel 1.
        /// With max 100, the 100 step is skipped because it is not strictly smaller, giving [100,
        /// 50, 10] with no duplicate. With max 5 the list is just [5], so neither zoom direction is
        /// possible.
        /// </summary>
        public void Initialize(Int32 aMaxDisplayNum, Int32 aCurrentDisplayNum)
        {
            FCurrentZoomLevelList.Clear();
            FCurrentZoomLevelList.Add(aMaxDisplayNum);
            foreach (Int32 I in FDefaultLevelList)
            {
                if (I < aMaxDisplayNum)
                {
                    FCurrentZoomLevelList.Add(I);
                }
            }

            MaxLevel = FCurrentZoomLevelList.Count - 1;
            // If aCurrentDisplayNum is not in the list, IndexOf returns -1 and CurrentLevel falls
            // back to the min level, so the list is never indexed with -1.
            Int32 IIndex = FCurrentZoomLevelList.IndexOf(aCurrentDisplayNum);
            CurrentLevel = IIndex >= 0 ? IIndex : C_MinLevel;

            FInitialized = true;
        }

        /// <summary>
        /// Only the first call after construction or Clear builds the list; later calls with other
        /// counts are ignored until Clear.
        /// </summary>
        public void EnsureInitialize(Int32 aMaxDisplayNum, Int32 aCurrentDisplayNum)
        {
            if (!FInitialized)
            {
                Initialize(aMaxDisplayNum, aCurrentDisplayNum);
            }
        }

        //might change the CurrentLevel
        public Boolean TryZoomOut(out Int32 aDisplayNumber)
        {
            // With no level list to index, the default 100 is returned with false.
            if (!Initialized)
            {
                aDisplayNumber = FDefaultLevelList[0] ;
                return false;
            }

            Boolean IChanged = false;
            
            if (CanZoomOut())
            {
                CurrentLevel = CurrentLevel + 1;
                IChanged = true;
            }
            // This is set whether or not the level moved, so at the last level the caller still
            // gets the current, smallest count with false. For example, [75, 50, 10] at level 2
            // returns 10.
            aDisplayNumber = FCurrentZoomLevelList[CurrentLevel];
            return IChanged;
        }

        //might change the CurrentLevel
        public Boolean TryZoomIn(out Int32 aDisplayNumber)
        {
            if (!Initialized)
            {
                aDisplayNumber = FDefaultLevelList[0];
                return false;
            }

            Boolean IChanged = false;

            if (CanZoomIn())
            {
                CurrentLevel = CurrentLevel - 1;
                IChanged = true;
            }
            // At level 0 this yields the maximum count with false.
            aDisplayNumber = FCurrentZoomLevelList[CurrentLevel];
            return IChanged;
        }

        public Boolean IsZoomMaxLevel(Int32 aDisplayNumber)
        {
            // MaxLevel indexes the smallest count, so this is true at the most zoomed-out step.
            // Initialized is tested first so the empty list is never indexed.
            return Initialized && aDisplayNumber.Equals(FCurrentZoomLevelList[MaxLevel]);
        }

        public Boolean IsZoomMinLevel(Int32 aDisplayNumber)
        {
            return Initialized && aDisplayNumber.Equals(FCurrentZoomLevelList[C_MinLevel]);
        }

        public Boolean CanZoomOut()
        {
            // After Clear both levels are 0, so this and CanZoomIn return false.
            return CurrentLevel < MaxLevel;
        }

        public Boolean CanZoomIn()
        {
            return CurrentLevel > C_MinLevel;
        }
        #endregion Public Methods
    }
}
