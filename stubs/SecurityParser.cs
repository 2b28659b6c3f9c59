// Stand-in for Unity runtime's Mono.Xml.SecurityParser: parses with System.Xml into the
// System.Security.SecurityElement tree the scripts walk (SecurityElement.FromString gives null on .NET).
using System.Security;
using System.Xml.Linq;

namespace Mono.Xml
{
    public class SecurityParser
    {
        SecurityElement root;

        public void LoadXml(string xml) { root = Convert(XElement.Parse(xml)); }
        public SecurityElement ToXml() => root;

        static SecurityElement Convert(XElement x)
        {
            var e = new SecurityElement(x.Name.LocalName);
            foreach (var a in x.Attributes()) e.AddAttribute(a.Name.LocalName, SecurityElement.Escape(a.Value));
            foreach (var c in x.Elements()) e.AddChild(Convert(c));
            return e;
        }
    }
}
