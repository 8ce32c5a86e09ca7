using System.Collections.ObjectModel;
using System.Xml.Linq;
using Xunit;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

/// <summary>The engine's replies as Find SQL reads them: the lists a reply carries, its kind and its errors.</summary>
public class FindSQLXMLTests
{
    static string Finished(XElement aResult) => new XElement("Status", new XAttribute("id", 7), new XAttribute("Result", aResult.ToString())).ToString();

    [Fact]
    public void A_reply_gives_each_list_it_carries_and_its_errors()
    {
        var lSets = XElement.Parse(FindSQLXML.Write(new ObservableCollection<Set> { new Set { ID = "s1", SetName = "Top SQL", State = SetState.Completed } }));
        var lServers = XElement.Parse(FindSQLXML.Write(new ObservableCollection<Group> { new Group("p1") }));
        ObservableCollection<Set> lReadSets;
        ObservableCollection<Group> lReadServers;

        // The end of a command: its result in Result, here a search and its server together.
        string lEnd = Finished(new XElement("Reply", lSets, lServers));
        Assert.Equal(TMessageType.Complete, TXMLMessageType.Intance.getMessageType(lEnd));
        FindSQLXML.Read(lEnd, out lReadSets);
        FindSQLXML.Read(lEnd, out lReadServers);
        Assert.Equal(new[] { "Top SQL" }, new[] { lReadSets[0].SetName });
        Assert.Equal(SetState.Completed, lReadSets[0].State);
        Assert.Equal("p1", lReadServers[0].ConnecitonProfile);

        // Progress: the list inside the Status; a list it lacks reads as null.
        string lProgress = new XElement("Status", new XAttribute("id", 7), lSets).ToString(SaveOptions.DisableFormatting);
        Assert.Equal(TMessageType.Content, TXMLMessageType.Intance.getMessageType(lProgress));
        FindSQLXML.Read(lProgress, out lReadSets);
        FindSQLXML.Read(lProgress, out lReadServers);
        Assert.Equal("s1", lReadSets[0].ID);
        Assert.Null(lReadServers);

        string lMessage;
        Assert.False(FindSQLUtil.HasError(FindSQLCommand.ADD_SEARCH, new[] { lEnd, lProgress }, out lMessage));
        Assert.True(FindSQLUtil.HasError(FindSQLCommand.ADD_SEARCH, new[] { lEnd, Finished(new XElement("Error", "no server p2")) }, out lMessage));
        Assert.Equal("no server p2", lMessage);
        // The dispatcher's own answer when the engine cannot be reached.
        Assert.True(FindSQLUtil.HasError(FindSQLCommand.ADD_SEARCH, new[] { Dispatcher.XML_Error_UnableToExecute }, out lMessage));
    }
}
