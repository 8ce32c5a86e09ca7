/*
 * Stores items by their ID in a dictionary while a parallel list of IDs keeps their positions, so
 * an item can be reached by key or by index. Every mutator updates both structures, and Count is
 * taken from the dictionary. Enumeration reads the dictionary's values, whereas CopyTo and the int
 * indexer follow the ID list. Store merges an incoming item by ID, either replacing it or calling
 * its IUpdate<T>.Update on the stored object.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZenmeMex.Common
{
	public abstract class UniqueID
	{
		public abstract string ID { get; set; }
	}
	/// <summary>
	/// IDictionary implemned as IList and IDictionary
	/// </summary>
	public class IListDictionary<T> : IList, IEnumerable<T> where T : UniqueID, IUpdate<T>
  {
		Dictionary<string, T> FIDToObj = new Dictionary<string, T>();
    /// <summary>
    /// Position-to-ID list. Each ID should appear once, matching one dictionary key.
    /// </summary>
    List<string> FIndexToID = new List<string>();

		#region Specialized Item Access
    public bool TryGetValue(string key, out T value)
    {
      return FIDToObj.TryGetValue(key, out value);
    }

    public bool ContainsKey(string key)
    {
      return FIDToObj.ContainsKey(key);
    }

    public T this[string ID]
    {
      get { return FIDToObj[ID]; }
      set 
      {
        // The key argument is ignored and value.ID is used. A new ID is appended at the end, while
        // an existing ID keeps its position.
        if (!FIDToObj.ContainsKey(value.ID))
          FIndexToID.Add(value.ID); 
        FIDToObj[value.ID] = value;
      }
    }

    public T this[int index]
    {
      get { return FIDToObj[FIndexToID[index]]; }
      set
      {
        string id = value.ID;
        // Adding the new ID first means a duplicate ID throws before the old entry is removed,
        // which leaves both structures unchanged.
        if (id != FIndexToID[index])
        {
          FIDToObj.Add(id, value);
          FIDToObj.Remove(FIndexToID[index]);
        }
        FIDToObj[id] = value;
        FIndexToID[index] = id;
      }
    }
		#endregion
		#region IList
		object IList.this[int index]
		{
			get { return this[index]; }
			set { this[index] = value as T; }
		}

		/// <summary>
		/// Returns -1 and stores nothing for a value that is not a T. A duplicate ID throws from
		/// Dictionary.Add before the list is touched.
		/// </summary>
		public int Add(object value)
		{
			T itm = value as T;
			if (itm != null)
			{
				FIDToObj.Add(itm.ID, itm);
				FIndexToID.Add(itm.ID);
				return this.Count - 1;
			}
			else
				return -1;
		}

		bool IList.Contains(object value)
		{
			T itm = value as T;
			// Membership is decided by ID only, not by object identity.
			return FIndexToID.Contains(itm.ID);
		}

		int IList.IndexOf(object value)
		{
			T itm = value as T;
			return FIndexToID.IndexOf(itm.ID);
		}

		void IList.Insert(int index, object value)
		{
			T itm = value as T;
			FIDToObj.Add(itm.ID, itm);
			FIndexToID.Insert(index, itm.ID);
		}

		void IList.Remove(object value)
		{
			T itm = value as T;
			FIDToObj.Remove(itm.ID);
			// List.Remove drops the first matching ID with a linear scan.
			FIndexToID.Remove(itm.ID);
		}

		public void Clear()
		{
			FIDToObj.Clear();
			FIndexToID.Clear();
		}

		void IList.RemoveAt(int index)
		{
			// The ID must be read from the list before RemoveAt shifts the positions.
			FIDToObj.Remove(FIndexToID[index]);
			FIndexToID.RemoveAt(index);
		}
		#endregion
		#region ICollection
    public int Count
    {
      get { return FIDToObj.Count; }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return FIDToObj.Values.GetEnumerator();
    }

    public IEnumerator<T> GetEnumerator()
    {
      // Yields in dictionary value order, which may differ from index order after removals.
      return FIDToObj.Values.GetEnumerator();
    }

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		bool IList.IsReadOnly
		{
			get { return false; }
		}

		void ICollection.CopyTo(Array array, int index)
		{
			int i1 = index;
			// Copies in index order through the int indexer, starting at the given array offset.
			for (int i0 = 0; i0 < this.Count; i0++)
			{
				array.SetValue(this[i0], i1);
				i1++;
			}
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return this; }
		}
		#endregion
		#region Custom item access
    public void Store(T aT)
    {
      Store(aT, Found.Replace, NotFound.Add);
    }

    /// <summary>
    /// Found.Update keeps the stored object and merges aT into it, whereas Replace swaps the
    /// reference in place at the same index. NotFound values other than Add leave the collection
    /// unchanged.
    /// </summary>
    public void Store(T aT, Found aFound, NotFound aNotFound)
    {
      T t;
      if (TryGetValue(aT.ID, out t))
      {
        switch (aFound)
        {
          case Found.Replace:
            this[aT.ID] = aT;
            break;
          case Found.Update:
            t.Update(aT);
            break;
        }
      }
      else
      {
        switch (aNotFound)
        {
          case NotFound.Add:
            Add(aT);
            break;
        }
      }
    }

    public void Remove(T aT)
    {
      ((IList)this).Remove(aT);
    }

    public int IndexOf(T aT)
    {
      // Looks up by aT's ID and returns -1 when the ID is absent.
      return ((IList)this).IndexOf(aT);
    }  
		#endregion
  }
}
