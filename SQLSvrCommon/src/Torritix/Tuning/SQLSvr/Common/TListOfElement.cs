/*
 * Wraps a List<T> and offers set-like operations against another wrapper: appending, removing
 * single or all occurrences, and any/all membership tests, all using the default equality
 * comparer. Mutators change this instance and return it, so calls can be chained.
 */
using System;
using System.Collections.Generic;

namespace ZenmeMex.SQLSvr.Common
{
    public class TListOfElement<T>
    {
        private List<T> FListOfElement;
        
        public TListOfElement()
        {
            FListOfElement = new List<T>();
        }

        public TListOfElement(T[] aElement)
        {
            FListOfElement = new List<T>(aElement);
        }

        /// <summary>
        /// Hands out the live list, not a copy; setting null makes operations that touch the list
        /// throw NullReferenceException.
        /// </summary>
        public List<T> ListOfElement
        {
            get { return FListOfElement; }
            set { FListOfElement = value; }
        }

        public TListOfElement<T> Add(TListOfElement<T> aListOfElement)
        {
            FListOfElement.AddRange(aListOfElement.ListOfElement);
            return this;
        }
    
        /// <summary>
        /// Removes one occurrence per argument element, the first match each time: [a, b, a] minus
        /// [a] leaves [b, a].
        /// </summary>
        public TListOfElement<T> Remove(TListOfElement<T> aListOfElement)
        {
            for (int i = 0; i < aListOfElement.ListOfElement.Count; i++)
                FListOfElement.Remove(aListOfElement.ListOfElement.ToArray()[i]);

            return this;
        }

        /// <summary>
        /// Removes every occurrence: [a, b, a] minus [a] leaves [b].
        /// </summary>
        public TListOfElement<T> RemoveAll(TListOfElement<T> aListOfElement)
        {
            for (int i = 0; i < aListOfElement.ListOfElement.Count; i++)
            {
                for (int j = 0; j < FListOfElement.Count; j++)
                {
                    if (EqualityComparer<T>.Default.Equals(aListOfElement.ListOfElement[i], FListOfElement[j]))
                    {
                        FListOfElement.Remove(FListOfElement[j]);
                        // Steps back so the element that shifted into slot j is tested too;
                        // without this, adjacent duplicates would survive.
                        j--;
                    }
                }
            }
            return this;
        }

        /// <summary>
        /// Return true when any of elements in the aListOfElement exists in the FListOfElement
        /// </summary>
        /// <param name="aListOfElement"></param>
        /// <returns></returns>
        public bool IsExistAny(TListOfElement<T> aListOfElement)
        {
            // An empty argument yields false.
            foreach(T aElement in aListOfElement.ListOfElement)
                if (FListOfElement.IndexOf(aElement) >= 0)
                    return true;
            
            return false;
        }

        /// <summary>
        /// Return true when all of elements in the aListOfElement exist in the FListOfElement
        /// </summary>
        /// <param name="aListOfElement"></param>
        /// <returns></returns>
        public bool IsExistAll(TListOfElement<T> aListOfElement)
        {
            // An empty argument yields true, since nothing is missing.
            foreach (T aElement in aListOfElement.ListOfElement)
                if (FListOfElement.IndexOf(aElement) < 0)
                    return false;

            return true;
        }

    }
}
