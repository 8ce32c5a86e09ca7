using System. Reflection;

[ assembly: AssemblyVersion("9.5.0.1718") ]
[ assembly: AssemblyCompany("Example Vendor Ltd.") ]
[ assembly: AssemblyCopyright("Copyright © Example Vendor Ltd.  2005-2016") ]
[ assembly: AssemblyProduct("Toad for SQL Server 2016 R1") ]
[ assembly: AssemblyDescription("Toad for SQL Server 2016 R1") ]
