/*
 * Carries the previous and new Set of a current-set change as event data, exposed through
 * read-only properties.
 */
using System;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public class CurrentSetChangeEventArgs : EventArgs
    {
        private Set FOldSet;
        public Set OldSet
        {
            get { return FOldSet; }
        }

        private Set FNewSet;
        public Set NewSet
        {
            get { return FNewSet; }
        }

        /// <summary>
        /// Either argument is stored as given, including null.
        /// </summary>
        public CurrentSetChangeEventArgs(Set aOldSet, Set aNewSet)
        {
            FOldSet = aOldSet;
            FNewSet = aNewSet;

        }
    }

}
