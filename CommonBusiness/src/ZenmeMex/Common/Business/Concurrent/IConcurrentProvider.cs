/*
 * Declares a concurrency registry in which a process object claims, releases or tests keys. Each
 * operation takes either one key or a list of keys.
 */
using System;
using System.Collections.Generic;

namespace ZenmeMex.Common.Business.Concurrent
{
	public interface IConcurrentProvider
	{
		bool ConcurrentAdd(List<string> aKeys, Object aProcess);
		bool ConcurrentAdd(String aKey, Object aProcess);
		void ConcurrentRemove(List<string> aKeys, Object aProcess);
		void ConcurrentRemove(String aKey, Object aProcess);
		bool ConcurrentHit(List<String> aKeys, Object aProcess);
		bool ConcurrentHit(String aKey, Object aProcess);
		bool ConcurrentNoHit(List<string> aKeys, Object aProcess);
		bool ConcurrentNoHit(String aKey, Object aProcess);
	}
}
