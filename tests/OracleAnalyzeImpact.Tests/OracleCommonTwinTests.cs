/*
 * Reads a set's XML with AIMXML and checks that a statement's conversion (its type, title and
 * variable names) and its text before conversion reach the text shown by the SQL information
 * panel.
 */
using System.Linq;
using Xunit;
using ZenmeMex.Oracle.AnalyzeImpact;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;

/// <summary>The conversions the engine made to a statement, read by AIMXML into TConversion (014's) and shown by the SQL information panel.</summary>
public class OracleCommonTwinTests
{
    [Fact]
    public void An_SQLs_conversions_are_read_with_type_title_and_variables_and_shown_in_its_information()
    {
        Set read;
        // The SQL's OriginalSQL element becomes SQLTextBeforeConversion, and its Conversion of
        // Type V carries the title and the variable :v.
        AIMXML.Read("<Set id=\"1\"><SQLs><SQL id=\"5\"><SQLText>SELECT 1 FROM DUAL</SQLText><OriginalSQL>SELECT :v FROM DUAL</OriginalSQL>"
            + "<Conversion Type=\"V\"><Title>Host variables</Title><VariableName><VName>:v</VName></VariableName></Conversion></SQL></SQLs></Set>", out read);
        WorkloadSQL sql = read.SQLs.First();
        Assert.Equal("SELECT :v FROM DUAL", sql.SQLTextBeforeConversion);

        ucHtmlSQLInfo info = new ucHtmlSQLInfo();
        info.UpdateAndGenerateHtml(HTMLFilePrefix.AIM, HTMLInfo.SQLInfoToXMLs(HTMLFilePrefix.AIM, 5, null, sql.Conversions, sql.SQLTextBeforeConversion, null));
        // The conversion of Type V is shown as LocalVariables, followed by its title and its
        // variable.
        Assert.Contains("Conversion: LocalVariables Host variables :v", info.DisplayedText);
    }
}
