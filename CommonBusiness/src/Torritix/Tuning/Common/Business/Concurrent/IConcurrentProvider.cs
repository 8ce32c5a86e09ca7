/*
 * Declares how keys held by process objects are tracked, with each operation taking either one key
 * or a list of keys.
 */
using System;
using System.Collections.Generic;
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.Common.Business.Concurrent
{
	public interface IConcurrentProvider
	{
		/// <summary>
		/// Add and Hit return a bool for the caller to check, while Remove returns nothing.
		/// </summary>
		bool ConcurrentAdd(List<string> aKeys, Object aProcess);
		bool ConcurrentAdd(string aKey, Object aProcess);
		void ConcurrentRemove(List<string> aKeys, Object aProcess);
		void ConcurrentRemove(string aKey, Object aProcess);		
		bool ConcurrentHit(List<string> aKeys, Object aProcess);
		bool ConcurrentHit(string aKey, Object aProcess);
		bool ConcurrentNoHit(List<string> aKeys, Object aProcess);
		bool ConcurrentNoHit(string aKey, Object aProcess);
	}
}
