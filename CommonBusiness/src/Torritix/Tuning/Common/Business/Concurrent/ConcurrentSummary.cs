/*
 * Accumulates per-command counts in a dictionary whose keys come from
 * ConcurrentProcessor.ObjectEqualityKey, so commands that map to the same key under the chosen
 * TObjectMatchStyle share one OneActionCount entry. Each UpdateActionCount call either inserts a
 * new entry or adds to the count already stored. The nested OneActionCount holds the command first
 * seen for a key, its running total and a MatchedGroup flag.
 */
using System.Collections.Generic;
namespace Torritix.Tuning.Common.Business.Concurrent 

{
    public class ConcurrentSummary{
    	
    	
    	public class OneActionCount
    	{
			private object FCommand;
			private int FCount;
			/// <summary>
			/// Starts true, so entries made through the two-argument constructor count as matched.
			/// </summary>
			private bool FMatchedGroup = true;
			public object Command{
				get{ return FCommand;}
				set{ FCommand = value;}
			}
			public int Count{
				get{return FCount;}
				set{FCount = value;}
			}
			
			public bool MatchedGroup{
				get{return FMatchedGroup;}
				set{FMatchedGroup = value;}
			}
			
			public OneActionCount(object aCommand, int aCount){
				FCommand = aCommand;
				FCount = aCount;
			}

			public OneActionCount(object aCommand, int aCount,bool Matched){
				FCommand = aCommand;
				FCount = aCount;
				FMatchedGroup = Matched;
			}
    	}
    	
        /// <summary>
        /// Keyed by the equality key, not the command itself; ActionCount hands out this same
        /// dictionary, so changes made through it affect later updates.
        /// </summary>
        private Dictionary<object, OneActionCount> FAllCommandsCount = new Dictionary<object, OneActionCount>(0);

        public Dictionary<object, OneActionCount> ActionCount{
            get{return FAllCommandsCount;}
        }
        
        public void UpdateActionCount(object aCommand, int aCountToAdd, bool Matched, TObjectMatchStyle aObjectMatchStyle)
        {
        	//first find an existing inside the list
        	object lKey;
        	
        	lKey = ConcurrentProcessor.ObjectEqualityKey(aCommand, aObjectMatchStyle);

        	if(!FAllCommandsCount.ContainsKey(lKey))
        	{
        		FAllCommandsCount.Add(lKey, new OneActionCount(aCommand, aCountToAdd, Matched));
        	} 
        	else             
        	{
        		// An existing entry keeps its first Command and MatchedGroup and only the count
        		// grows; for example, adding 2 and then 3 for the same key gives 5, and the
        		// Matched argument plays no part here.
        		FAllCommandsCount[lKey].Count = FAllCommandsCount[lKey].Count + aCountToAdd;
        	}
        }


        public void UpdateActionCount(object aCommand, int aCountToAdd, TObjectMatchStyle aObjectMatchStyle)
        {
        	//first find an existing inside the list
        	object lKey;
        	
        	lKey = ConcurrentProcessor.ObjectEqualityKey(aCommand, aObjectMatchStyle);

        	if(!FAllCommandsCount.ContainsKey(lKey))
        	{
        		FAllCommandsCount.Add(lKey, new OneActionCount(aCommand, aCountToAdd));
        	} 
        	else             
        	{
        		FAllCommandsCount[lKey].Count = FAllCommandsCount[lKey].Count + aCountToAdd;
        	}
        }
		
		
		
	}
}
