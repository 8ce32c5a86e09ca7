/*
 * Tests the foundation helpers: streaming XML read/write functions, document building and saving,
 * an XmlDocument subclass checked not to expand external entities or DTDs, dictionary XML
 * serialization, a write-permission probe, and collection extensions. Item gives BaseUniqueID an
 * id for the lookup tests. Holder puts two dictionaries beside a trailing string to check the
 * serialized form round-trips. Tests that touch disk use GUID-named temp paths and delete them in
 * finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Xunit;
using ZenmeMex.Common.Foundation;
using ZenmeMex.Common.Foundation.Collections;
using ZenmeMex.Common.Foundation.Utils;

/// <summary>
/// The id constructor sets the inherited ID, which the Single and SingleOrDefault extensions below
/// match on.
/// </summary>
public class Item : BaseUniqueID { public Item() { } public Item(string id) { ID = id; } }

/// <summary>
/// Serialization fixture with a filled dictionary, an empty one with different key and value types,
/// and a plain string.
/// </summary>
public class Holder
{
    public SerializableDictionary<string, int> Map { get; set; }
    public SerializableDictionary<int, string> Empty { get; set; }
    public string After { get; set; }
}

public class XmlOperatorTests
{
    static XmlReader Reader(string xml) => XmlReader.Create(new StringReader(xml));

    [Fact]
    public void WriteNode_then_readNodeValue_round_trips_plain_cdata_and_attributes()
    {
        var sb = new StringBuilder();
        // The assertion below shows these settings emit no XML declaration.
        using (var w = XmlWriter.Create(sb, TBaseXMLOperator.InterWriteSettings))
        {
            w.WriteStartElement("Root");
            TBaseXMLOperator.WriteNode(w, "Plain", "a < b & c", false);
            // The value contains "]]>", which one CDATA section cannot hold, so the writer has to
            // deal with it for the value to read back unchanged.
            TBaseXMLOperator.WriteNode(w, "Sql", "select ']]>' <x> & \"q\"", true);
            // The attribute value's double quote must be escaped by the writer.
            TBaseXMLOperator.WriteNodeWithAttribute(w, "One", "v1", true, "k", "a\"b");
            // Names and values pair by index, giving x="1" and y="2".
            TBaseXMLOperator.WriteNodeWithAttribute(w, "Many", "v2", false, new List<string> { "x", "y" }, new List<string> { "1", "2" });
            // Reads back as l1, CRLF, l2, CRLF, l3: both the two-character "!E" and the bare
            // newline come back as CRLF.
            TBaseXMLOperator.WriteNode(w, "Lines", "l1!El2\nl3", false);
            w.WriteStartElement("Blank"); w.WriteEndElement();
            TBaseXMLOperator.WriteNode(w, "Last", "end", false);
            w.WriteEndElement();
        }
        Assert.DoesNotContain("<?xml", sb.ToString());
        using (var r = Reader(sb.ToString()))
        {
            // gotoNode must succeed before the value is read. The reader only moves forward, so
            // calls must follow document order.
            string Next(string name) { Assert.True(TBaseXMLOperator.gotoNode(r, name)); return TBaseXMLOperator.readNodeValue(r); }
            Assert.Equal("a < b & c", Next("Plain"));
            Assert.Equal("select ']]>' <x> & \"q\"", Next("Sql"));
            Assert.True(TBaseXMLOperator.gotoNode(r, "One"));
            Assert.Equal("a\"b", r.GetAttribute("k"));
            Assert.Equal("v1", TBaseXMLOperator.readNodeValue(r));
            Assert.True(TBaseXMLOperator.gotoNode(r, "Many"));
            Assert.Equal("2", r.GetAttribute("y"));
            Assert.Equal("v2", TBaseXMLOperator.readNodeValue(r));
            Assert.Equal("l1\r\nl2\r\nl3", Next("Lines"));
            Assert.Equal("", Next("Blank"));   // an empty element does not swallow its sibling
            Assert.Equal("end", Next("Last"));
            // No Missing element remains past Last, and gotoNode reports false instead of
            // throwing.
            Assert.False(TBaseXMLOperator.gotoNode(r, "Missing"));
        }
    }

    [Fact]
    public void Dates_parse_day_first_and_fall_back_to_MinValue()
    {
        // 25/12 can only be read day-first. 5/03 comes back as 5 March, so day-first also wins for
        // ambiguous values. 13/13 has no valid month either way, and E is empty; both give
        // MinValue.
        using (var r = Reader("<R><D at=\"25/12/2021 3:04:05\">5/03/2020 1:02:03</D><Bad>13/13/2020</Bad><E/></R>"))
        {
            TBaseXMLOperator.gotoNode(r, "D");
            Assert.Equal(new DateTime(2021, 12, 25, 3, 4, 5), TBaseXMLOperator.readAttributeToDateTime(r, "at"));
            Assert.Equal(DateTime.MinValue, TBaseXMLOperator.readAttributeToDateTime(r, "none"));
            Assert.Equal(new DateTime(2020, 3, 5, 1, 2, 3), TBaseXMLOperator.readNodeValueToDateTime(r));
            TBaseXMLOperator.gotoNode(r, "Bad");
            Assert.Equal(DateTime.MinValue, TBaseXMLOperator.readNodeValueToDateTime(r));
            TBaseXMLOperator.gotoNode(r, "E");
            Assert.Equal(DateTime.MinValue, TBaseXMLOperator.readNodeValueToDateTime(r));
        }
    }

    [Fact]
    public void readNodeTreeString_copies_each_element_for_both_caller_loops()
    {
        // QAIT style: do { ... } while (Read()); an empty element leaves the reader on itself.
        const string xml = "<Groups>\n <Group id=\"1\" n='a&amp;b'><G>x</G>\n  <Group id=\"in\"><S/></Group></Group>\n <Group id=\"2\"/><Group id=\"3\"><T>y</T></Group></Groups>";
        var got = new List<string>();
        using (var r = Reader(xml))
            do { if (r.NodeType == XmlNodeType.Element && r.Name == "Group") got.Add(TBaseXMLOperator.readNodeTreeString(r)); } while (r.Read());
        Assert.Equal(3, got.Count);
        var first = new XmlDocument(); first.LoadXml(got[0]);
        // The copy re-escapes the attribute, so parsing it yields a&b.
        Assert.Equal("a&b", first.DocumentElement.GetAttribute("n"));
        Assert.Equal("x", first.DocumentElement["G"].InnerText);
        Assert.Equal("in", ((XmlElement)first.DocumentElement.SelectSingleNode("Group")).GetAttribute("id"));
        // A self-closing element comes back as an explicit start and end tag with a double-quoted
        // attribute.
        Assert.Equal("<Group id=\"2\"></Group>", got[1]);
        Assert.Equal("<Group id=\"3\"><T>y</T></Group>", got[2]);

        // TParaComm style: while (gotoNode(...)) readNodeTreeString(...), over elements with content.
        got.Clear();
        using (var r = Reader("<M><B><N>1</N></B>\n<B><N>2</N></B></M>"))
            while (!r.EOF && TBaseXMLOperator.gotoNode(r, "B")) got.Add(TBaseXMLOperator.readNodeTreeString(r));
        Assert.Equal(new[] { "<B><N>1</N></B>", "<B><N>2</N></B>" }, got);
    }

    [Fact]
    public void Document_build_search_save_and_RemoveHtmlEncode()
    {
        var doc = TBaseXMLOperator.NewDocument;
        var root = doc.AppendChild(TBaseXMLOperator.DocBuildNode(doc, "Layout", null));
        // Hashtable entries become attributes, and the int 3 reads back as "3". A null table gives
        // an element with no attributes.
        root.AppendChild(TBaseXMLOperator.DocBuildNode(doc, "Edit", new Hashtable { { "Name", "k1" }, { "W", 3 } }));
        root.AppendChild(TBaseXMLOperator.DocBuildNode(doc, "Edit", new Hashtable { { "Name", "名稱" } }));
        root.AppendChild(TBaseXMLOperator.DocBuildNode(doc, "Edit", null));
        // Matches on element name and attribute value: only the first Edit has Name k1, and the
        // third has no Name at all.
        var found = TBaseXMLOperator.DocSearchNodes(doc, "Edit", "Name", "k1");
        Assert.Equal("3", Assert.Single(found).Attributes["W"].Value);

        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        try
        {
            File.WriteAllText(path, new string('z', 5000));   // overwritten, not appended
            Assert.True(TBaseXMLOperator.SaveToFile(doc, path));
            var text = File.ReadAllText(path, Encoding.UTF8);
            // A UTF-8 byte order mark is trimmed first in case the file starts with one.
            Assert.StartsWith("<?xml version=\"1.0\"", text.TrimStart('\uFEFF'));
            var back = new XmlDocument(); back.Load(path);
            Assert.Equal(3, back.DocumentElement.ChildNodes.Count);
            // The non-ASCII value survives the save and reload.
            Assert.Equal("名稱", back.DocumentElement.ChildNodes[1].Attributes["Name"].Value);
        }
        finally { File.Delete(path); }
        // The GUID directory is never created, so saving fails and SaveToFile returns false
        // instead of throwing.
        Assert.False(TBaseXMLOperator.SaveToFile(doc, Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "no", "x.xml")));

        // The first CDATA holds HtmlEncode output and a nested one holds entities. After
        // RemoveHtmlEncode both parse to the decoded text, at any depth.
        var plain = TBaseXMLOperator.RemoveHtmlEncode("<a><![CDATA[" + TBaseXMLOperator.HtmlEncode("1<2 & \"q\"") + "]]><b><c><![CDATA[&lt;x&gt;]]></c></b></a>");
        var d = new XmlDocument(); d.LoadXml(plain);
        Assert.Equal("1<2 & \"q\"", d.DocumentElement.FirstChild.Value);
        Assert.Equal("<x>", d.SelectSingleNode("/a/b/c").InnerText);
    }

    [Fact]
    public void SecurityXmlDocument_does_not_resolve_external_entity_or_dtd()
    {
        var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        try
        {
            var secret = Path.Combine(dir, "secret.txt");
            var dtd = Path.Combine(dir, "r.dtd");
            File.WriteAllText(secret, "SECRET");
            File.WriteAllText(dtd, "<!ATTLIST r a CDATA \"FROMDTD\">");
            // The entity points at a local file by file URI. The DTD only declares a default value
            // for attribute a.
            var withEntity = "<!DOCTYPE r [<!ENTITY x SYSTEM \"" + new Uri(secret).AbsoluteUri + "\">]><r>&x;</r>";
            var withDtd = "<!DOCTYPE r SYSTEM \"" + new Uri(dtd).AbsoluteUri + "\"><r/>";

            // Control: a resolving document does read both files, so the fixture is live.
            var open = new XmlDocument { XmlResolver = new XmlUrlResolver() };
            open.LoadXml(withEntity);
            Assert.Contains("SECRET", open.DocumentElement.InnerText);
            open.LoadXml(withDtd);
            Assert.Equal("FROMDTD", open.DocumentElement.GetAttribute("a"));

            // The same inputs load without an exception, but the file text is absent and a has no
            // default value.
            var safe = new SecurityXmlDocument();
            safe.LoadXml(withEntity);
            Assert.DoesNotContain("SECRET", safe.DocumentElement.InnerText);
            safe.LoadXml(withDtd);
            Assert.Equal("", safe.DocumentElement.GetAttribute("a"));
        }
        finally { Directory.Delete(dir, true); }
    }
}

public class SerializeTests
{
    [Fact]
    public void SerializeUtils_and_SerializableDictionary_round_trip_by_string_and_file()
    {
        var h = new Holder
        {
            Map = new SerializableDictionary<string, int> { { "a", 1 }, { "b<&>", 2 } },
            Empty = new SerializableDictionary<int, string>(),
            After = "tail"
        };
        var xml = SerializeUtils.Serialize(h);
        var s = SerializeUtils.DeSerializeByXMLString<Holder>(xml);
        Assert.Equal(h.Map, s.Map);
        Assert.Empty(s.Empty);
        Assert.Equal("tail", s.After);   // the dictionary reader stops at its own end tag

        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        try
        {
            // The target already holds a longer file, and deserializing from the path must still
            // yield the dictionary.
            File.WriteAllText(path, new string(' ', 10000));
            SerializeUtils.Serialize(h.Map, path);
            Assert.Equal(h.Map, SerializeUtils.DeSerializeByXMLFile<SerializableDictionary<string, int>>(path));
        }
        finally { File.Delete(path); }
    }
}

public class FileUtilsTests
{
    [Fact]
    public void HasWritePermission_on_an_existing_file_leaves_it_as_it_was()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        try
        {
            File.WriteAllText(path, "user data");
            // The probe reports true and leaves the file's content as it was.
            Assert.True(FileUtils.HasWritePermission(path));
            Assert.Equal("user data", File.ReadAllText(path));
        }
        finally { File.Delete(path); }
    }
}

public class CollectionTests
{
    [Fact]
    public void CollectionUtils_find_by_id_add_range_and_HasElement()
    {
        // Two items share id b, so single-result lookups for b must throw.
        var list = new List<Item> { new Item("a"), new Item("b"), new Item("b") };
        Assert.Same(list[0], list.Single("a"));
        // An IUniqueID argument matches by ID, not by reference, so a fresh Item("a") finds
        // list[0].
        Assert.Same(list[0], list.Single(new Item("a")));
        Assert.Same(list[0], list.SingleOrDefault("a"));
        Assert.Same(list[0], list.SingleOrDefault(new Item("a")));
        Assert.Null(list.SingleOrDefault("z"));
        Assert.Null(list.SingleOrDefault(new Item("z")));
        // Single throws when nothing matches and when several do. SingleOrDefault returns null for
        // no match but still throws for duplicates.
        Assert.Throws<InvalidOperationException>(() => list.Single("z"));
        Assert.Throws<InvalidOperationException>(() => list.Single("b"));
        Assert.Throws<InvalidOperationException>(() => list.SingleOrDefault(new Item("b")));
        // The cast selects the IUniqueID overload, which rejects null with ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => list.Single((IUniqueID)null));

        var oc = new ObservableCollection<int> { 1 };
        var adds = 0;
        oc.CollectionChanged += (s, e) => { if (e.Action == NotifyCollectionChangedAction.Add) adds++; };
        // This AddRange raises one Add event per item, two here, unlike the Reset-only collection
        // in the next test.
        oc.AddRange(new[] { 2, 3 });
        Assert.Equal(new[] { 1, 2, 3 }, oc);
        Assert.Equal(2, adds);
        var ex = Assert.Throws<ArgumentNullException>(() => CollectionUtils.AddRange<int>(null, new[] { 1 }));
        Assert.Contains("Collection", ex.Message);   // message comes from the embedded resources

        Assert.True(new ArrayList { 1 }.HasElement());
        Assert.False(new ArrayList().HasElement());
        // Null ICollection and IEnumerable give false instead of throwing.
        Assert.False(((ICollection)null).HasElement());
        Assert.False(((IEnumerable)null).HasElement());
        Assert.False(Enumerable.Empty<int>().HasElement());
        Assert.True(OneThenFail().HasElement());   // reads one item only
    }

    /// <summary>
    /// Throws if a second element is requested.
    /// </summary>
    static IEnumerable OneThenFail() { yield return 1; throw new InvalidOperationException(); }

    [Fact]
    public void ObservableRangeCollection_raises_one_Reset_per_bulk_change()
    {
        var c = new ObservableRangeCollection<string>(new[] { "x", "y" });
        var events = new List<NotifyCollectionChangedAction>();
        c.CollectionChanged += (s, e) => events.Add(e.Action);

        c.AddRange(new[] { "p", "q" });
        Assert.Equal(new[] { "x", "y", "p", "q" }, c);
        // Inserts a and b at index 1, before y.
        c.AddRange(1, new[] { "a", "b" });
        Assert.Equal(new[] { "x", "a", "b", "y", "p", "q" }, c);
        c.AddRange(new[] { "x" });
        // Removes only the first x, leaving the one just appended. The missing item is ignored
        // without error.
        c.RemoveRange(new[] { "x", "q", "missing" });
        Assert.Equal(new[] { "a", "b", "y", "p", "x" }, c);
        // ReplaceRange swaps in the given items, and Replace does the same with a single item.
        c.ReplaceRange(new[] { "r", "s" });
        Assert.Equal(new[] { "r", "s" }, c);
        c.Replace("t");
        Assert.Equal(new[] { "t" }, c);
        // Each of the six bulk calls raises exactly one Reset and no Add or Remove.
        Assert.Equal(Enumerable.Repeat(NotifyCollectionChangedAction.Reset, 6), events);

        // Each null argument throws before any change, so the contents stay as they were and no
        // seventh event appears.
        Assert.Throws<ArgumentNullException>(() => c.AddRange(null));
        Assert.Throws<ArgumentNullException>(() => c.AddRange(0, null));
        Assert.Throws<ArgumentNullException>(() => c.RemoveRange(null));
        Assert.Throws<ArgumentNullException>(() => c.ReplaceRange(null));
        Assert.Equal(new[] { "t" }, c);
        Assert.Equal(6, events.Count);
    }
}
