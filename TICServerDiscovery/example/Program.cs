// Example: finds the TIC servers announced by WS-Discovery and prints their URLs, comma-joined.
using System;
using Quest.ToadBI.TICServerDiscovery;

static class Program
{
    static void Main()
    {
        string servers;
        TICServiceFinder.Find(out servers);
        Console.WriteLine(servers);
    }
}
