/*
 * Holds one set's names and its chosen level, and moves that choice in and out of a small XML
 * form. SetSelectedLvName reads the SelectedLevelName attribute of the matching Set element, and
 * ToSelectedLvXml writes one such element.
 */
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace ZenmeMex.Preferences
{
	public struct IntSet
	{
		const string cSelectedLevelName = "SelectedLevelName";
		
		public string Name;
		public string DisplayName;
		public string Desc;
		public string SelectedLevelName;
		
		
		public void SetSelectedLvName(string aXml)
		{
			if (!string.IsNullOrEmpty(aXml))
			{
				XmlDocument doc = new ZenmeMex.Common.Foundation.SecurityXmlDocument();
				
				doc.LoadXml(aXml);
				
				using(StringReader stringReader = new StringReader(doc.DocumentElement.OuterXml))
				{
					using(XmlReader rd = XmlReader.Create(stringReader))
					{
						rd.Read();
						// If no Set's Name equals this.Name, SelectedLevelName keeps its previous
						// value.
						if (TParaHelper.ReadToNode(rd, TParaNodeType.Set, this.Name))
						{
							this.SelectedLevelName = rd.GetAttribute(cSelectedLevelName);
						}
					}
				}
			}
		}
		
		public void SetLevelName(string aLevelName)
		{
			this.SelectedLevelName = aLevelName;
		}
		
		public string ToSelectedLvXml()
		{
			return string.Format("<Set Name='{0}' SelectedLevelName='{1}' />", this.Name, this.SelectedLevelName);
		}
	}
}
