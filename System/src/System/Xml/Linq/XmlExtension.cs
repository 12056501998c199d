/*
 * Extension methods that locate an XML node's ancestors and resolve a dot-separated path to
 * elements or attributes. FindObjects splits the path and hands it to the recursive FindObject
 * iterator. Each path step is yielded either as a found node or as a NodeNotFoundException object;
 * FindObjects then wraps each one in a FindItem.
 */
using RenreVex.CodePlus.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace System.Xml.Linq
{
    public static class XmlExtension
    {
        private const string AttributePrefix = "ATTRIBUTE_PREFIX";

        public static IEnumerable<XElement> GetParents(this XObject xobj)
        {
            List<XElement> parents = new List<XElement>();
            // An element counts as its own first ancestor, and an attribute starts from its owning
            // element, so GetRoute includes the node itself.
            XElement parent = (xobj is XElement) ? (XElement)xobj : xobj.Parent;
            while (parent != null)
            {
                parents.Add(parent);
                parent = parent.Parent;
            }
            // Ancestors are collected from the node up to the root, so reversing puts the root
            // first.
            parents.Reverse();

            return parents;
        }

        public static string GetRoute(this XObject xobj, string separator = "->")
        {
            // For element c under a/b, this yields "a->b->c".
            return string.Join(separator, (from x in xobj.GetParents() select x.Name.ToString()).ToArray());
        }

        public static FindResult FindObjects(this XElement elem, string path)
        {
            // The first path segment stands for elem itself and is never compared with its name.
            var result = elem.FindObject(path.Split('.'));
            return new FindResult(path, result.Select(g => g is XObject ? new FindItem((g as XObject)) : new FindItem((NodeNotFoundException)g)));
        }

        private static IEnumerable<object> FindObject(this object e, IEnumerable<string> route)
        {
            XElement element = (XElement)e;

            // The route's head is always the current element, so a route of one item means the
            // path ends here. For "root.a.b", recursion reaches b with route ["b"] and yields b.
            if (route.Count() == 1)
            {
                yield return element;
            }
            else
            {
                route = route.Skip(1);
                string currentNode = route.First();
                // An attribute step ends the walk, and any later segments are ignored.
                if (currentNode.StartsWith(AttributePrefix))
                {
                    string nodeName = currentNode.Substring(AttributePrefix.Length);
                    XAttribute attr;
                    // With a wildcard, only the first matching attribute is used. The element
                    // branches below do the same.
                    if (nodeName.Contains('*'))
                        attr = element.Attributes().FirstOrDefault(a => a.Name.ToString().Wildcard(nodeName));
                    else
                        attr = element.Attribute(nodeName);

                    if (attr != null)
                        yield return attr;
                    else
                        yield return new NodeNotFoundException(element, nodeName);
                }
                else if (currentNode.EndsWith("_*"))
                {
                    string nodeName = currentNode.Replace("_*", "");
                    XElement bElement;
                    if (nodeName.Contains('*'))
                        bElement = element.Elements().FirstOrDefault(se => se.Name.ToString().Wildcard(nodeName));
                    else
                        bElement = element.Element(nodeName);

                    if (bElement != null)
                    {
                        foreach (var el in bElement.Elements())
                        {
                            // The route still starts with the "_*" segment, so each child skips it
                            // and matches the next segment.
                            foreach (var g in el.FindObject(route))
                            {
                                yield return g;
                            }
                        }
                    }
                    else
                        yield return new NodeNotFoundException(element, nodeName);
                }
                else
                {
                    XElement bElement;
                    if (currentNode.Contains('*'))
                        bElement = element.Elements().FirstOrDefault(se => se.Name.ToString().Wildcard(currentNode));
                    else
                        bElement = element.Element(currentNode);

                    if (bElement != null)
                    {
                        foreach (var g in bElement.FindObject(route))
                        {
                            yield return g;
                        }
                    }
                    else
                        yield return new NodeNotFoundException(element, currentNode);
                }
            }
        }
    }
}
