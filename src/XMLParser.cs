using System.IO;
using System.Text;
using System.Xml;

/// <summary>
/// Parses XML text into the XMLNode/XMLNodeList tree: every element is an XMLNode whose
/// "_name" is its tag, "_text" its trimmed text, "@attr" each attribute value, and whose child
/// elements are grouped by tag into XMLNodeLists under the tag name. The returned root node holds
/// the document element in a list under its tag, e.g. root["helpcontent"][0]["GeneralRules"].
/// </summary>
public class XMLParser
{
	public XMLNode Parse(string content)
	{
		XMLNode root = new XMLNode();
		root["_text"] = string.Empty;
		XmlReaderSettings settings = new XmlReaderSettings();
		settings.DtdProcessing = DtdProcessing.Ignore;
		settings.ConformanceLevel = ConformanceLevel.Fragment;
		settings.IgnoreComments = true;
		settings.IgnoreProcessingInstructions = true;
		XMLNodeList stack = new XMLNodeList();
		stack.Push(root);
		StringBuilder text = new StringBuilder();
		using (XmlReader reader = XmlReader.Create(new StringReader(content ?? string.Empty), settings))
		{
			while (reader.Read())
			{
				switch (reader.NodeType)
				{
				case XmlNodeType.Element:
				{
					XMLNode parent = (XMLNode)stack[stack.Count - 1];
					XMLNode node = new XMLNode();
					node["_name"] = reader.Name;
					bool empty = reader.IsEmptyElement;
					if (reader.MoveToFirstAttribute())
					{
						do
						{
							node["@" + reader.Name] = reader.Value;
						}
						while (reader.MoveToNextAttribute());
						reader.MoveToElement();
					}
					XMLNodeList list = parent[reader.Name] as XMLNodeList;
					if (list == null)
					{
						list = new XMLNodeList();
						parent[reader.Name] = list;
					}
					list.Push(node);
					if (empty)
					{
						node["_text"] = string.Empty;
					}
					else
					{
						SetText(parent, text);
						stack.Push(node);
					}
					break;
				}
				case XmlNodeType.EndElement:
					SetText(stack.Pop(), text);
					break;
				case XmlNodeType.Text:
				case XmlNodeType.CDATA:
				case XmlNodeType.SignificantWhitespace:
				case XmlNodeType.Whitespace:
					text.Append(reader.Value);
					break;
				}
			}
		}
		return root;
	}

	/// <summary>Adds the text gathered since the last tag to the node's "_text" (a node's text may be split by child elements).</summary>
	private static void SetText(XMLNode node, StringBuilder text)
	{
		string previous = node["_text"] as string;
		string current = text.ToString().Trim();
		text.Length = 0;
		if (string.IsNullOrEmpty(previous))
		{
			node["_text"] = current;
		}
		else if (current.Length > 0)
		{
			node["_text"] = previous + " " + current;
		}
	}
}
