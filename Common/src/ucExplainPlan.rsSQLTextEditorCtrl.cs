// Written for the build: no copy came with the source. The text resources ucExplainPlan reads through its
// rsSQLTextEditorCtrl member: xml_pretty_print, the stylesheet its Xslt property compiles (copies the XML indented).
namespace ZenmeMex.Common
{
	internal class rsSQLTextEditorCtrl
	{
		public string xml_pretty_print
		{
			get
			{
				return "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">" +
					"<xsl:output method=\"xml\" indent=\"yes\"/><xsl:strip-space elements=\"*\"/>" +
					"<xsl:template match=\"@*|node()\"><xsl:copy><xsl:apply-templates select=\"@*|node()\"/></xsl:copy></xsl:template>" +
					"</xsl:stylesheet>";
			}
		}
	}

	public partial class ucExplainPlan
	{
		private readonly rsSQLTextEditorCtrl rsSQLTextEditorCtrl = new rsSQLTextEditorCtrl();
	}
}
