// Lets the tests (tests/017_ZenmeMex.Tests) reach the module's internal controller and XML.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("017_ZenmeMex.Tests")]
