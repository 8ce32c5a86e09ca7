// Lets the tests (tests/SQLSvrUIA.Tests) reach the module's internal controller and XML.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SQLSvrUIA.Tests")]
