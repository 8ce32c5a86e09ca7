[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ZenmeMex.SQLSvr.Common")]
