using System;
using System.Windows;
using ZenmeMex.Common.Applications.Command;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Foundation.Collection;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using rcString = ZenmeMex.SQLSvr.Applications.Common.Properties.Resources;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
	/// <summary>
	/// Stat column type.
	/// </summary>
	public enum ColumnSettingsType
	{
		/// <summary>
		/// Normal column type.
		/// </summary>
		Default,
		/// <summary>
		/// Hyperlink column type.
		/// </summary>
		Hyperlink,
		/// <summary>
		/// Progressbar column type.
		/// </summary>
		ProgressBar,
		/// <summary>
		/// Unbound column type.
		/// </summary>
		Unbound,
		/// <summary>
		/// Unbound with percentage type.
		/// </summary>
		UnboundPercentage,
		/// <summary> 
		/// Unbound hyperlink type column type.
		/// </summary>
		UnboundHyperlink,
		/// <summary>
		/// Lookup edit column type.
		/// </summary>
		LookUpEdit
	}

	/// <summary>
	/// Column format type.
	/// </summary>
	public enum ColumnSettingsFormat
	{
		/// <summary>
		/// Default numeric format
		/// </summary>
		None,
		/// <summary>
		/// DateTime format from millisecond
		/// </summary>
		DateTimeFromMillisecond,
		/// <summary>
		/// DateTime format from microsecond
		/// </summary>
		DateTimeFromMircrosecond
	}
}
