/*
 * Module service that holds the breadcrumb and content view objects and shows or hides model
 * content views. Breadcrumb add, remove, current-item and refresh operations are exposed as
 * delegate properties rather than methods.
 */
using System;
using System.Collections.ObjectModel;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;


namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
    internal interface IFindSQLMainService:IModuleService
    {        
        Object BreadCrumbView { get; set; }               

        Object ContentView { get; set; }

        /// <summary>
        /// The range add and the single add take the same Boolean flag and target collection
        /// parameters.
        /// </summary>
        Action<BreadcrumbItemHost[], Boolean, ObservableCollection<BreadcrumbItemHost>> AddRangeBreadcrumbItem { get; }

        Action<BreadcrumbItemHost, Boolean, ObservableCollection<BreadcrumbItemHost>> AddBreadcrumbItem { get; }

        Func<BreadcrumbItemHost> CurrentBreadcrumbItem { get;  }

        Action<BreadcrumbItemHost> RemoveBreadcrumbItem { get; }

        Action RefreshBreadcrumb { get;}

        void ShowModelContent(object aModelContentView);

        void HideModelContent(object aModelContentView);
    }
}
