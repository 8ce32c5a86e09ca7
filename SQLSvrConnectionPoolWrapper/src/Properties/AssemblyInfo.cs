using System.Runtime.CompilerServices;

// The tests check the profile-string, connection-string and version rules directly.
[assembly: InternalsVisibleTo("SQLSvrConnectionPoolWrapper.Tests")]
