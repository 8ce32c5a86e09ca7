/*
 * Handler for setting changes that uses plain EventArgs and carries no extra data.
 */
using System;

namespace ZenmeMex.Common
{
    public delegate void PlanSettingChangeHandler(object sender, EventArgs e);
}
