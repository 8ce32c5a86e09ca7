// The module's tests read its internal XML rules (AIMXML).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("OracleAnalyzeImpact.Tests")]
