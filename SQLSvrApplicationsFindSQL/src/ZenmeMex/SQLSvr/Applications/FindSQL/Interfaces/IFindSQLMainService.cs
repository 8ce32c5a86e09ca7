/*
 * Main-window contract exposing the breadcrumb view and a settable content view, plus breadcrumb
 * operations as delegates. Both add delegates take a bool flag and the target BreadcrumbItemHost
 * collection, one for a single item and one for an array; CurrentBreadcrumbItem is a function
 * returning the active item.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using ZenmeMex.Common.Applications.Tab;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
	internal interface IFindSQLMainService
	{
		object BreadCrumbView { get; }
		object ContentView { get; set; }
		Action<BreadcrumbItemHost[], bool, ObservableCollection<BreadcrumbItemHost>> AddRangeBreadcrumbItem { get; }
		Action<BreadcrumbItemHost, bool, ObservableCollection<BreadcrumbItemHost>> AddBreadcrumbItem { get; }
		Func<BreadcrumbItemHost> CurrentBreadcrumbItem { get; }
		Action<BreadcrumbItemHost> RemoveBreadcrumbItem { get; }
		Action RefreshBreadcrumb { get; }
	}
}
