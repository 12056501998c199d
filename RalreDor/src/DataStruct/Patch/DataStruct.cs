/*
 * Describes a three-level tree of named nodes with paths. A master node holds parent nodes and sub
 * nodes, a parent node holds an attribute map and sub nodes, and a sub node is a leaf with a value
 * and attributes. Each Clone deep-copies its collections by calling Clone on the nodes below it,
 * so a copied tree shares no list or dictionary with the source.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;

namespace RalreDor.DataStruct.Patch
{
    public struct MasterNode : ICloneable
    {
        public string name;
        public string nodePath;
        public List<SubNode> subNodes;
        public List<ParentNode> parentNodes;

        public object Clone()
        {
            // Plain struct assignment would copy the fields but leave both copies pointing at the
            // same lists, so Clone rebuilds each list and an edit to the copy leaves the source
            // untouched.
            MasterNode node = new MasterNode();
            node.name = name;
            node.nodePath = nodePath;
            // A null list stays null in the copy rather than becoming empty, so a caller can still
            // tell an absent list from an empty one.
            if(subNodes != null)
            {
                node.subNodes = new List<SubNode>();
                foreach (var item in subNodes)
                    node.subNodes.Add((SubNode)item.Clone());
            }
            if (parentNodes != null)
            {
                node.parentNodes = new List<ParentNode>();
                foreach (var item in parentNodes)
                    node.parentNodes.Add((ParentNode)item.Clone());
            }
            return node;
        }
    }

    public struct ParentNode : ICloneable
    {
        public string name;
        public string nodePath;
        public Dictionary<string, string> attribute;
        public List<SubNode> subNodes;

        public object Clone()
        {
            ParentNode node = new ParentNode();
            node.name = name;
            node.nodePath = nodePath;

            if (attribute != null)
            {
                node.attribute = new Dictionary<string, string>();
                // Keys and values are immutable strings, so copying the entries one by one gives
                // an independent dictionary with the same content.
                foreach (var item in attribute.Keys)
                    node.attribute.Add(item, attribute[item]);
            }

            if (subNodes != null)
            {
                node.subNodes = new List<SubNode>();
                foreach (var item in subNodes)
                    node.subNodes.Add((SubNode)item.Clone());
            }
            return node;
        }
    }

    public struct SubNode : ICloneable
    {
        public string name;
        public string nodePath;
        public string value;
        public Dictionary<string, string> attribute;

        public object Clone()
        {
            SubNode node = new SubNode();
            node.name = name;
            node.nodePath = nodePath;
            node.value = value;
            if(attribute != null)
            {
                node.attribute = new Dictionary<string, string>();
                foreach (var item in attribute.Keys)
                    node.attribute.Add(item, attribute[item]);
            }
            return node;
        }
    }
}
