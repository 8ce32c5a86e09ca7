/*
 * Declares callback delegates that take one Set or a Set list and return nothing, a bool or a Set.
 */
using System.Collections.Generic;
using ZenmeMex.SQLSvr.Domain.Common;

namespace ZenmeMex.SQLSvr.UIA
{
  public delegate void delegate_GeneralProcSendSet(Set aSet);
  public delegate bool delegate_GeneralProcSendSet_RtnBool(List<Set> aSets);

  public delegate Set delegate_GetSQLDetails(Set aSet);
}
