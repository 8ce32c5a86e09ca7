/*
 * Identifies a progress by a string key, with value equality through IEquatable.
 */
using System;

namespace Torritix.Tuning.Common.Business.StatusBar
{
	public interface IProgressKey: IEquatable<IProgressKey>
	{
		string Key { get; }
	}
}
