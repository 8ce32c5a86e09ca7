// 015's views (ZenmeMex.SQLSvr.Presentation.FindSQL) implement 012's internal view interfaces and bind its internal
// view models; the tests reach the module's internal services.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ZenmeMex.SQLSvr.Presentation.FindSQL")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SQLSvrApplicationsFindSQL.Tests")]
