/*
 * Builds, navigates and reads a preferences XML whose AllSettings root holds Set elements, which
 * hold Level children, which hold Section children, which hold Option elements; each is identified
 * by a Name attribute. Writing goes through CreateAllSettings, the element builders and the
 * CreateChild overloads, and the DOM is searched with GoToChild and GoToLevel. Reading through an
 * XmlReader is forward-only, so the reader's position is the shared state: ReadToLevel or
 * ReadToSection positions it, and ReadNextSection and ReadNextOption then step through what
 * follows. A separate small XML records each set's selected level.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace ZenmeMex.Preferences
{
	public static class TParaHelper
	{
		const string cAllSettings = "AllSettings";
		const string cSet = "Set";
		const string cDefaultLevelName = "DefaultLevelName";
		const string cLevel = "Level";
		const string cTotalQuota = "TotalQuota";
		const string cSection = "Section";
		const string cOption = "Option";
		const string cName = "Name";
		const string cCurrent = "Current";
		const string cDesc = "Desc";
		const string cSelectedLevelName = "SelectedLevelName";
	
		//	Update CheckBox value
		public static void UpdateCheckBox(TParaBase.ChkProp aCheckBox, string aValue)
		{
			if (string.IsNullOrEmpty(aValue))
				return;
			
			// Only "T" means checked, which matches the "T"/"F" that the check-box CreateChild
			// writes; any other non-empty text unchecks the box, and empty or null text leaves it
			// as it is.
			aCheckBox.Value = (aValue == "T");
		}

		
		//	Update radio group value
		public static void UpdateRadioGroup(TParaBase.RadProp aRadioGroup, string aValue)
		{
			if (string.IsNullOrEmpty(aValue))
				return;
			
			aRadioGroup.Value = aValue;
		}
		
		
		//	Update spin editor value
		public static void UpdateSpinEdit(TParaBase.SpeProp aSpinEdit, string aValue)
		{
			if (string.IsNullOrEmpty(aValue))
				return;
			
			decimal value;
			
			// Both this parse and the ToString in the spin-edit CreateChild use the current
			// culture; text that does not parse leaves the value unchanged.
			if (decimal.TryParse(aValue, out value))
				aSpinEdit.Value = value;
		}

		

		public static XmlElement CreateAllSettings(XmlDocument aDoc)
		{
			XmlElement tmpEle;
			
			if (!aDoc.HasChildNodes) //Create AllSettings node in main document
			{
				tmpEle = aDoc.CreateElement(cAllSettings);
				aDoc.AppendChild(tmpEle);
				aDoc = tmpEle.OwnerDocument;
			}
			
			// On an empty document this is the AllSettings element just appended; otherwise the
			// existing first child is taken as the root.
			return (XmlElement)aDoc.FirstChild; //AllSettings
		}
		
		public static XmlElement CreateSet(XmlDocument aDoc, string aSetName)
		{
			XmlElement newNode;
			
			// The Set element is returned unattached, so the caller must append it; CreateLevel
			// and CreateSection work the same way.
			newNode = aDoc.CreateElement(cSet);
			newNode.SetAttribute(cName, aSetName);
			
			return newNode;
		}
		
		
		public static XmlElement CreateLevel(XmlDocument aDoc, string aLevelName)
		{
			XmlElement newNode;
			
			newNode = aDoc.CreateElement(cLevel);
			newNode.SetAttribute(cName, aLevelName);
			
			return newNode;
		}
		
		public static XmlElement CreateSection(XmlDocument aDoc, string aSectionName)
		{
			XmlElement newNode;
			
			newNode = aDoc.CreateElement(cSection);
			newNode.SetAttribute(cName, aSectionName);
			
			return newNode;
		}
		
		
		/// <summary>
		/// Unlike the builders above, this appends the new Option to aParentNode itself and returns
		/// the parent, so several options can be added in turn; with aIsCData the value goes into a
		/// CDATA section instead of escaped text.
		/// </summary>
		public static XmlElement CreateChild(XmlDocument aDoc, XmlElement aParentNode, string aChildName, string aChildValue, bool aIsCData)
		{
			XmlElement child;
			
			child = aDoc.CreateElement(cOption);
			child.SetAttribute(cName, aChildName);
			
			if (aIsCData)
			{
				XmlCDataSection cdatanode = aDoc.CreateCDataSection(aChildValue);
				child.AppendChild(cdatanode);
			}
			else
				child.InnerText = aChildValue;
			
			aParentNode.AppendChild(child);
			
			return aParentNode;
		}
		
		public static XmlNode CreateChild(XmlDocument aDoc, XmlElement aParentNode, TParaBase.ChkProp aChkBox)
		{
			XmlElement child;
			
			child = aDoc.CreateElement(cOption);
			child.SetAttribute(cName, aChkBox.Name);
			
			if (aChkBox.Value == true)
				child.InnerText = "T";
			else
				child.InnerText = "F";
			
			aParentNode.AppendChild(child);
			
			return aParentNode;
		}
		
		public static XmlNode CreateChild(XmlDocument aDoc, XmlElement aParentNode, TParaBase.SpeProp aSpeEdit)
		{
			XmlElement child;
			
			child = aDoc.CreateElement(cOption);
			child.SetAttribute(cName, aSpeEdit.Name);
			child.InnerText = aSpeEdit.Value.ToString();
			
			aParentNode.AppendChild(child);
			
			return aParentNode;
		}
		
		public static XmlNode CreateChild(XmlDocument aDoc, XmlElement aParentNode, TParaBase.RadProp aRadProp)
		{
			XmlElement child;
			
			child = aDoc.CreateElement(cOption);
			child.SetAttribute(cName, aRadProp.Name);
			child.InnerText = aRadProp.Value.ToString();
			
			aParentNode.AppendChild(child);
			
			return aParentNode;
		}
		
		
		public static XmlElement GoToChild(XmlElement aParentNode, TParaNodeType aParaNodeType, string aChildName)
		{
			string lNodeName = string.Empty;
			
			//get the name of selected node
			switch(aParaNodeType)
			{
				case TParaNodeType.Set:
					lNodeName = cSet;
					break;
				case TParaNodeType.Level:
					lNodeName = cLevel;
					break;
				case TParaNodeType.Section:
					lNodeName = cSection;
					break;
			}
			
			// Only direct children are scanned, and the first match wins; a node type outside the
			// three cases leaves lNodeName empty, which no element name equals, so null is
			// returned.
			foreach(XmlNode lNode in aParentNode.ChildNodes)
			{
				// Because && short-circuits, Name is read only from elements whose name already
				// matches, and those elements must carry a Name attribute.
				if (lNode.NodeType == XmlNodeType.Element && lNode.Name == lNodeName && lNode.Attributes[cName].Value == aChildName)
				{
					return (XmlElement)lNode;
				}
			}
			
			return null;
		}
		
		public static XmlElement GoToLevel(XmlDocument aDoc, string aSetName, string aLevelName)
		{
			XmlElement ele;
			XmlElement target = null;
			
			ele = GoToChild(aDoc.DocumentElement, TParaNodeType.Set, aSetName); 	//goto the <Set> node
			if (ele != null)
			{
				target = GoToChild(ele, TParaNodeType.Level, aLevelName);			//goto the <Level> node
			}
			
			return target;
		}
		
		public static XmlElement GoToLevel(XmlDocument aDoc, string aSetName, int aLevelIndex)
		{
			XmlElement ele;
			int lvindex;
			XmlElement target = null;
			
			ele = GoToChild(aDoc.DocumentElement, TParaNodeType.Set, aSetName);	//goto the <Set> node
			if (ele != null)
			{
				// ChildNodes.Count also counts non-Level nodes, so this is only a quick exit.
				// Example: children Desc, Level A, Level B with index 1 skip Desc, count A as 0
				// and return B, while index 3 returns null here.
				if (ele.ChildNodes.Count <= aLevelIndex)
					return null;
				
				lvindex = 0;
				foreach(XmlNode lNode in ele.ChildNodes)
				{
					if (lNode.NodeType == XmlNodeType.Element && lNode.Name == cLevel)
					{
						if (lvindex == aLevelIndex)
						{
							return (XmlElement)lNode;
						}
						else
							lvindex++;
					}
				}
			}
			
			return null;
		}
		
		
		
		public static bool ReadToLevel(XmlReader aReader, string aSetName, string aLevelName)
		{
			// The Level search runs only after the Set was found, and continues from where the
			// same reader stopped.
			if (ReadToNode(aReader, TParaNodeType.Set, aSetName) && ReadToNode(aReader, TParaNodeType.Level, aLevelName))
				return true;
			else
				return false;
		}
		
		public static bool ReadToSection(XmlReader aReader, string aSetName, string aLevelName, string aSectionName)
		{
			if (ReadToNode(aReader, TParaNodeType.Set, aSetName) &&
				ReadToNode(aReader, TParaNodeType.Level, aLevelName) &&
				ReadToNode(aReader, TParaNodeType.Section, aSectionName)
				)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Reading sections from below a &lt;Level&gt; node
		/// </summary>
		public static bool ReadNextSection(XmlReader aReader, out string aSectionName)
		{
			aSectionName = string.Empty;
			
			// Each call yields one Section. After true, the reader sits on that Section's start
			// tag, so ReadNextOption can read its options before the next call. False means
			// </Level> or the end of input.
			while (aReader.Read())
			{
				aReader.MoveToContent();
				
				if (aReader.NodeType == XmlNodeType.Element && aReader.Name == cSection)
				{
					aSectionName = aReader.GetAttribute(cName);
					return true;
				}
				
				if (aReader.NodeType == XmlNodeType.EndElement && aReader.Name == cLevel)
					return false;						//meet the </Level>
			}
			
			return false;
		}
		
		
		/// <summary>
		/// Reading options from below a &lt;Section&gt; node
		/// </summary>
		public static bool ReadNextOption(XmlReader aReader, out string aOptionName, out string aOptionValue)
		{
			aOptionName = string.Empty;
			aOptionValue = string.Empty;
			
			// The loop stops at </Section> or the end of input; after false, both out values stay
			// empty.
			while (aReader.Read())
			{
				aReader.MoveToContent();
				
				if (aReader.NodeType == XmlNodeType.Element && aReader.Name == cOption)
				{
					aOptionName = aReader.GetAttribute(cName);
					aOptionValue = Common.TXMLOperator.readNodeValue(aReader);
					return true;
				}
				
				if (aReader.NodeType == XmlNodeType.EndElement && aReader.Name == cSection)
					return false;						//meet the </Section>
			}
			
			return false;
		}
		
		
		/// <summary>
		/// Reading XML-node to specified Node.
		/// </summary>
		/// <param name="aReader">XML reader</param>
		/// <param name="aParaNodeType">Type of specified Node</param>
		/// <param name="aNodeName">Name of specified Node</param>
		public static bool ReadToNode(XmlReader aReader, TParaNodeType aParaNodeType, string aNodeName)
		{
			string lNodeName = string.Empty;					//name of expected node
			
			//get the name of selected node
			switch(aParaNodeType)
			{
				case TParaNodeType.Set:
					lNodeName = cSet;
					break;
				case TParaNodeType.Level:
					lNodeName = cLevel;
					break;
				case TParaNodeType.Section:
					lNodeName = cSection;
					break;
			}
			
			// An unknown node type leaves lNodeName empty and returns false without moving the
			// reader.
			if (!string.IsNullOrEmpty(lNodeName))
				while(Common.TXMLOperator.gotoNode(aReader, lNodeName))
				{
					if (aReader.GetAttribute(cName) == aNodeName)
					{
						return true;
					}
					
					// Advances past a node whose Name does not match before searching again.
					aReader.Read();
				}
			
			return false;
		}
		
		
		public static List<IntSet> GetSetNames(XmlReader aReader)
		{
			List<IntSet> list = new List<IntSet>();
			IntSet set;
			
			while (Common.TXMLOperator.gotoNode(aReader, cSet))
			{
				set = new IntSet();
				
				set.Name = aReader.GetAttribute(cName);
				
				// The set's DefaultLevelName attribute becomes its initial selection, and
				// DisplayName is left null.
				set.SelectedLevelName = aReader.GetAttribute(cDefaultLevelName);
				
				set.Desc = string.Empty;
				// Searches only within this set for its Desc, leaving it empty if the set has none.
				if (aReader.ReadToDescendant(cDesc))
					set.Desc = Common.TXMLOperator.readNodeValue(aReader);
				
				list.Add(set);
				
				aReader.Read();
			}
			
			return list;
		}
		
		
		public static List<IntLevel> GetLevels(XmlReader aReader, string aSetName)
		{
			IntLevel level;
			
			List<IntLevel> list = new List<IntLevel>();
			
			if (ReadToNode(aReader, TParaNodeType.Set, aSetName))		//goto the <Set> node
			{
				// Every Level start tag is collected until </Set>; if the Set is not found, the
				// list stays empty.
				while (aReader.Read())
				{
					aReader.MoveToContent();
					
					//Get <Level> node
					if (aReader.NodeType == XmlNodeType.Element && aReader.Name == cLevel)
					{
						// level is a struct reused for each element, and Add stores a copy, so
						// every entry keeps its own values.
						level.Name = aReader.GetAttribute(cName);
						// A Level with a missing or non-numeric TotalQuota makes double.Parse
						// throw.
						level.TotalQuota = double.Parse(aReader.GetAttribute(cTotalQuota));
						
						list.Add(level);
					}
					
					//encounter the </Set>
					if (aReader.NodeType == XmlNodeType.EndElement && aReader.Name == cSet)
						return list;
				}
			}
			
			return list;
		}
		
		
		
		public static string GetSelectedLvForSetXml(List<IntSet> aIntSets)
		{
			StringBuilder sbd = new StringBuilder();
			
			foreach(IntSet set in aIntSets)
			{
				sbd.Append(set.ToSelectedLvXml());
			}
			
			// Example: sets A with L1 and B with L2 give <AllSettings><Set Name='A'
			// SelectedLevelName='L1' /><Set Name='B' SelectedLevelName='L2' /></AllSettings>, and
			// an empty list gives <AllSettings></AllSettings>.
			return string.Format("<{0}>{1}</{0}>", cAllSettings, sbd.ToString());
		}
		
		public static string UpdatedSelectedLvXml(string aXml, string aSetName, string aLvName)
		{
			if (string.IsNullOrEmpty(aXml))
				return string.Empty;
			
			XmlDocument doc = new ZenmeMex.Common.Foundation.SecurityXmlDocument();
				
			doc.LoadXml(aXml);
			
			// Only the first Set whose Name matches is changed; that Set must already have a
			// SelectedLevelName attribute, since its Value is assigned directly. If no Set
			// matches, the XML is returned re-serialized but otherwise unchanged.
			foreach(XmlNode node in doc.DocumentElement.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Element && node.Name == cSet)
				{
					if (node.Attributes[cName].Value == aSetName)
					{
						node.Attributes[cSelectedLevelName].Value = aLvName;
						
						break;
					}
				}
			}
			
			return doc.DocumentElement.OuterXml;
		}
	}
}
