// Stand-in for the SgmlReader package, which no registry here serves: fetches the page at Href
// over HTTP, has HtmlAgilityPack write its HTML out as XML, and reads that.
using System.IO;
using System.Xml;
using HtmlAgilityPack;

namespace Sgml
{
	/// <summary>
	/// Wraps an XmlReader r that is built only when Href is assigned and forwards every overridden
	/// member to it, so nothing can be read before Href is set, and Href has no getter here.
	/// </summary>
	public class SgmlReader : XmlReader
	{
		XmlReader r;

		public string Href
		{
			set
			{
				var doc = new HtmlWeb().Load(value);
				doc.OptionOutputAsXml = true;
				var xml = new StringWriter();
				doc.Save(xml);
				r = Create(new StringReader(xml.ToString()));
			}
		}

		public override int AttributeCount => r.AttributeCount;
		public override string BaseURI => r.BaseURI;
		public override int Depth => r.Depth;
		public override bool EOF => r.EOF;
		public override bool IsEmptyElement => r.IsEmptyElement;
		public override string LocalName => r.LocalName;
		public override string NamespaceURI => r.NamespaceURI;
		public override XmlNameTable NameTable => r.NameTable;
		public override XmlNodeType NodeType => r.NodeType;
		public override string Prefix => r.Prefix;
		public override ReadState ReadState => r.ReadState;
		public override string Value => r.Value;
		public override string GetAttribute(int i) => r.GetAttribute(i);
		public override string GetAttribute(string name) => r.GetAttribute(name);
		public override string GetAttribute(string name, string ns) => r.GetAttribute(name, ns);
		public override string LookupNamespace(string prefix) => r.LookupNamespace(prefix);
		public override bool MoveToAttribute(string name) => r.MoveToAttribute(name);
		public override bool MoveToAttribute(string name, string ns) => r.MoveToAttribute(name, ns);
		public override bool MoveToElement() => r.MoveToElement();
		public override bool MoveToFirstAttribute() => r.MoveToFirstAttribute();
		public override bool MoveToNextAttribute() => r.MoveToNextAttribute();
		public override bool Read() => r.Read();
		public override bool ReadAttributeValue() => r.ReadAttributeValue();
		public override void ResolveEntity() => r.ResolveEntity();
	}
}
