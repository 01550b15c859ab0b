/*
 * Loads a resources XML file of string elements with name attributes into a StringsContainer. With
 * XML resolution turned off, it moves the root's children under a new res element so they match
 * the XmlArray mapping, then writes the document back to text and deserializes that text.
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;

[XmlRoot("resources")]
public class StringsContainer{
	/// <summary>
	/// This file has no using System, so String here means the class below, which holds one
	/// element's name attribute and its text.
	/// </summary>
	[XmlArray("res"), XmlArrayItem("string")]
	public String[] Strings;

	public static StringsContainer Load(string path){
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		var data = ((TextAsset) Resources.Load(path)).text;
		xmlDoc.LoadXml (data);
		XmlNode rootNode = xmlDoc.DocumentElement; //your root

		XmlNode setElement = xmlDoc.CreateNode(XmlNodeType.Element, "res", string.Empty);
		rootNode.InsertBefore(setElement, rootNode.FirstChild);

		if (rootNode.HasChildNodes){
			for (int i = 0; i < rootNode.ChildNodes.Count; i++){
				XmlNode n = rootNode.ChildNodes[i].CloneNode(true);
				setElement.AppendChild(n);
			}

			//remove child nodes
			XmlNodeList entryList = rootNode.ChildNodes;
			// ChildNodes is a live list, so after each removal the index steps back to read the
			// node that has moved into its slot.
			for (int i = 0; i < entryList.Count; i++) {
				if (entryList[i].Name != "res") {
					rootNode.RemoveChild(entryList[i]);
					--i;
				}
			}
		}

		//now get it all back into a C# class object
		using (StringWriter writer = new StringWriter()){
			using (XmlWriter xmlWriter = XmlWriter.Create(writer)){
				xmlDoc.WriteTo(xmlWriter);
				xmlWriter.Flush();
				XmlSerializer deserializer = new XmlSerializer(typeof(StringsContainer));
				return deserializer.Deserialize(new StringReader(writer.GetStringBuilder().ToString())) as StringsContainer;
			}
		}
	}
}

public class String {
	[XmlAttribute("name")]
	public string name;
	[XmlText(Type=typeof(string))]
	public string text;
}
