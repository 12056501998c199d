/*
 * Keeps an XML file of notices in step with trees of MasterNode, ParentNode and SubNode values.
 * Each write builds or finds elements in one in-memory XmlDocument and then saves the whole
 * document back to the stored file path. Setting FilePath must come first, because it either loads
 * the existing file or writes a new one holding a declaration and an empty Informs root, and the
 * add, delete and modify calls all work beneath that root. Node paths are used in two ways: their
 * last '/'-separated segment names a new element, and the whole path is evaluated as an XPath
 * relative to the root to find an existing one. Write methods catch every exception and report it
 * as false, while the Find methods return a partly filled node instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RalreDor.DataStruct.Patch;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using RalreDor.Properties;
using RalreDor.DataStruct;


namespace RalreDor.DataStruct.Inform
{
    /// <summary>
    /// Holds template nodes for a header and a notice list next to the document they are written
    /// to; the Init and Add methods fill the templates, which can then be passed to AddElementInfo
    /// or AddElementComponent.
    /// </summary>
    public class InformList
    {
        //公告结构体
        #region Notice STRUCT
        public MasterNode header;
        /// <summary>
        /// Notice list template; AddNotice fills its parentNodes, which AddElementComponent writes
        /// as one child element per notice.
        /// </summary>
        public MasterNode informs;
        /// <summary>
        /// Working notice, built by InitNoticeInfo and AddNoticeInfo and then handed to AddNotice.
        /// </summary>
        public ParentNode Notices;
        public SubNode masterInfo;
        public SubNode noticeTitle;
        public SubNode noticeContent;
        #endregion

        #region ATTIBUTE
        private string filePath;//文件路径，该路径所指向的文件如果存在则不更改，不存在时新建该文件  
        private XmlDocument doc = null;//document object
        public int type;
        #endregion
        public InformList()
        {
            #region INITIAL NoticeINFO
            //公告头文件
            header.name = Resources.HeaderN;
            // Only the last segment, IsHeader, becomes the element name when written; the full
            // path is what the Find, Modify and Delete methods pass to XPath.
            header.nodePath = "Informs/IsHeader";
            header.subNodes = new List<SubNode>();
            header.parentNodes = new List<ParentNode>();
            //公告主体
            informs.name = "Notice";
            informs.nodePath = "Informs/Notice";
            informs.subNodes = new List<SubNode>();
            informs.parentNodes = new List<ParentNode>();
            #endregion
            // The XmlDocument exists after construction but stays empty until FilePath is set;
            // InitNoticeInfo is not called here, so the notice fields stay unset until the caller
            // runs it.
            InitMasterInfo();
            InitXMLDocFile();
        }

        /// <summary>
        /// initial the master INFO
        /// </summary>
        public void InitMasterInfo()
        {
            masterInfo.name = Resources.MasterTime;
            masterInfo.nodePath = "Informs/IsUpdateTime";
            masterInfo.value = Resources.UpdateTime;
            // A new dictionary on each call means calling this again resets the attributes instead
            // of failing on the duplicate keys Dictionary.Add would reject.
            masterInfo.attribute = new Dictionary<string, string>();
            masterInfo.attribute.Add(Resources.NameAttribute, "");
            masterInfo.attribute.Add(Resources.TextAttribute, "");
        }

        public void InitNoticeInfo()
        {
            // Resets the notice name, path and child list, and it must run before every
            // AddNoticeInfo, because that method appends to these values instead of replacing
            // them.
            Notices.name = Resources.NoticeN;
            Notices.nodePath = "Informs/Notice";
            Notices.attribute = new Dictionary<string, string>();
            Notices.subNodes = new List<SubNode>();
            noticeTitle.name = Resources.NoteTime;
            noticeTitle.nodePath = "times";
            // The title and content paths start relative, as times and title, and AddNoticeInfo
            // prefixes them with the numbered notice path.
            noticeTitle.value = "";
            noticeTitle.attribute = new Dictionary<string, string>();
            // The stamp attribute starts empty, so a written title carries the attribute with an
            // empty value until it is modified.
            noticeTitle.attribute.Add(Resources.StampT, "");
            noticeContent.name = Resources.NoteTitle;
            noticeContent.nodePath = "title";
            noticeContent.value = "";
            noticeContent.attribute = new Dictionary<string, string>();
        }

        /// <summary>
        /// add masterinfo node to header
        /// </summary>
        public void AddBaseMasterInfo()
        {
            header.subNodes.Add(masterInfo);
        }

        /// <summary>
        /// add notice Node
        /// </summary>
        /// <param name="num">number appended to the notice name and path</param>
        public void AddNoticeInfo(int num)
        {
            // Appends the number to the current name and path: after InitNoticeInfo sets
            // Informs/Notice, AddNoticeInfo(3) gives Informs/Notice3, but a second call with 4
            // without reinitialising would give Informs/Notice34.
            Notices.name = Notices.name + num;
            Notices.nodePath = Notices.nodePath + num;
            // In that example the title path becomes Informs/Notice3/times; when written, only
            // times names the element, and the full path is kept for the XPath lookups of the
            // modify and delete methods.
            noticeTitle.nodePath = Notices.nodePath + "/" + noticeTitle.nodePath;
            // The title is added before the content, which fixes their order as child elements
            // when the notice is written.
            Notices.subNodes.Add(noticeTitle);
            noticeContent.nodePath = Notices.nodePath + "/" + noticeContent.nodePath;
            Notices.subNodes.Add(noticeContent);
        }

        /// <summary>
        /// add notices 
        /// </summary>
        /// <param name="notice">the notice node to add</param>
        public void AddNotice(ParentNode notice)
        {
            // Each call adds another entry even for a notice already in the list, so
            // AddElementComponent would write it twice.
            informs.parentNodes.Add(notice);
        }
        /// <summary>
        ///xmlfile path for set or get the path
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
            set
            {
                // The path is stored before loading so that CreateFile, which reads this field,
                // saves to the new location.
                filePath = value;
                if (File.Exists(filePath))
                {
                    // Load replaces the document's content with the file's, so unsaved in-memory
                    // changes are lost; a file that is not well-formed XML makes Load throw out of
                    // this setter, because nothing here catches it.
                    doc.Load(filePath);
                }
                else
                {
                    // A missing file is created at once, so after this setter the path names a
                    // file on disk unless CreateFile returned false.
                    CreateFile();
                }
            }
        }

        /// <summary>
        ///xmldocument property
        ///in fact is a service port that
        ///the client can call the doc object
        /// </summary>
        public XmlDocument Doc
        {
            // Returns the same document this class saves, so edits made through it reach the file
            // only when one of the saving methods runs next.
            get { return doc; }
            private set { doc = value; }
        }


        /// <summary>
        /// initiate XMLfile document
        /// </summary>
        public void InitXMLDocFile()
        {
            // Replacing the document drops any loaded content; FilePath must be set again before
            // the write methods can find a root element.
            doc = new XmlDocument();
        }

        /// <summary>
        /// create a new xml format document
        /// </summary>
        public bool CreateFile()
        {
            try
            {
                // The declaration names the gb2312 encoding, which Save uses when writing the
                // file; Informs is the single root that all later elements hang from.
                XmlDeclaration node1 = (XmlDeclaration)doc.CreateXmlDeclaration("1.0", "gb2312", null);
                doc.AppendChild(node1);
                XmlElement root = (XmlElement)doc.CreateElement("Informs");
                doc.AppendChild(root);
                // Any failure, such as a document that already has a root or a path that cannot be
                // written, is caught below and turns into false.
                doc.Save(filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// add the element info to the path according to the masternode
        /// </summary>
        /// <param name="mnode">master node</param>
        /// <returns>return true if added successfully while false if not added</returns>
        public bool AddElementInfo(MasterNode mnode)
        {
            try
            {
                // The element takes the last segment of the path, so Informs/IsHeader yields
                // IsHeader; a path with no slash is used whole, because LastIndexOf returns -1 and
                // the substring starts at 0.
                XmlNode Node = doc.CreateElement(mnode.nodePath.Substring(mnode.nodePath.LastIndexOf('/') + 1));
                if (mnode.subNodes != null && mnode.subNodes.Count > 0)
                {
                    foreach (SubNode subnode in mnode.subNodes)
                    {
                        string subpath = subnode.nodePath;

                        //新增节点添加同样的 用“/”访问的子节点  
                        if (subpath.Contains('/'))
                        {
                            string[] subpaths = subpath.Split('/');
                            if (subpaths.Length > 0)
                                subpath = subpaths[subpaths.Length - 1];
                            else
                                subpath = subnode.name;
                        }

                        // Each sub node becomes one child element that carries its value as text
                        // and every attribute pair, in list order.
                        XmlElement childElement = doc.CreateElement(subpath);
                        childElement.InnerText = subnode.value;
                        if (subnode.attribute != null && subnode.attribute.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> atr in subnode.attribute)
                            {
                                childElement.SetAttribute(atr.Key, atr.Value);
                            }
                        }
                        Node.AppendChild(childElement);
                    }
                }

                // Without a path, the built element is not attached, nothing is saved, and true is
                // still returned; with a path, the element goes under the root, so DocumentElement
                // must exist, which loading or creating the file ensures.
                if (FilePath != null)
                {
                    doc.DocumentElement.AppendChild(Node);
                    doc.Save(filePath);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }



        /// <summary>
        /// 添加以组件形式的基础节点信息
        /// </summary>
        /// <param name="compt">master node holding the parent nodes</param>
        public bool AddElementComponent(MasterNode compt)
        {
            try
            {
                // Uses the same naming rule as AddElementInfo, but only parentNodes are written
                // here, each as a child element with its attributes and with its sub nodes nested
                // one level below; the master's own subNodes are ignored.
                XmlNode Node = doc.CreateElement(compt.nodePath.Substring(compt.nodePath.LastIndexOf('/') + 1));
                if (compt.parentNodes != null && compt.parentNodes.Count > 0)
                {
                    foreach (ParentNode parentnode in compt.parentNodes)
                    {
                        string subpath = parentnode.nodePath;

                        //新增节点添加同样的 用“/”访问的子节点  
                        if (subpath.Contains('/'))
                        {
                            string[] subpaths = subpath.Split('/');
                            if (subpaths.Length > 0)
                                subpath = subpaths[subpaths.Length - 1];
                            else
                                subpath = parentnode.name;
                        }
                        XmlElement childElement = doc.CreateElement(subpath);
                        if (parentnode.attribute != null && parentnode.attribute.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> atr in parentnode.attribute)
                            {
                                childElement.SetAttribute(atr.Key, atr.Value);
                            }
                        }
                        if (parentnode.subNodes != null && parentnode.subNodes.Count > 0)
                        {
                            foreach (SubNode subnode in parentnode.subNodes)
                            {
                                string subpaths = subnode.nodePath;

                                //新增节点添加同样的 用“/”访问的子节点  
                                if (subpaths.Contains('/'))
                                {
                                    string[] parts = subpaths.Split('/');
                                    if (parts.Length > 0)
                                        subpaths = parts[parts.Length - 1];
                                    else
                                        subpaths = subnode.name;
                                }
                                // Sub node elements are named and filled exactly as in
                                // AddElementInfo, only one level deeper, under the parent's
                                // element.
                                XmlElement subElement = doc.CreateElement(subpaths);
                                subElement.InnerText = subnode.value;
                                if (subnode.attribute != null && subnode.attribute.Count > 0)
                                {
                                    foreach (KeyValuePair<string, string> atr in subnode.attribute)
                                    {
                                        subElement.SetAttribute(atr.Key, atr.Value);
                                    }
                                }
                                childElement.AppendChild(subElement);
                            }
                        }
                        Node.AppendChild(childElement);
                    }
                }

                // As in AddElementInfo, the element is attached and saved only when a path is set.
                if (FilePath != null)
                {
                    doc.DocumentElement.AppendChild(Node);
                    doc.Save(filePath);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// delete file 
        /// </summary>
        public bool DeleteFile()
        {
            try
            {
                // File.Delete does not throw for a missing file, so true can also mean nothing was
                // there; the in-memory document is kept, so a later save writes it back.
                File.Delete(filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// delete specific element
        /// </summary>
        /// <param name="mnode">select specific element according to the treepath of the masternode </param>
        /// <returns>true if deleted otherwise delete failed return false</returns>
        public bool DeleteElementInfo(MasterNode mnode)
        {
            try
            {
                // The path is evaluated as XPath relative to the root element, and only the first
                // match is removed; no match gives a null node, dereferencing it throws, and false
                // is returned.
                XmlElement Node = (XmlElement)doc.DocumentElement.SelectSingleNode(mnode.nodePath);
                Node.ParentNode.RemoveChild(Node);
                doc.Save(filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// delete specific element
        /// </summary>
        /// <param name="pnode">select specific element according to the treepath of the parentnode </param>
        /// <returns>true if deleted otherwise delete failed return false</returns>
        public bool DeleteElementInfo(ParentNode pnode)
        {
            try
            {
                // Same lookup, first-match removal and failure rule as the MasterNode overload,
                // using the parent node's path.
                XmlElement Node = (XmlElement)doc.DocumentElement.SelectSingleNode(pnode.nodePath);
                Node.ParentNode.RemoveChild(Node);
                doc.Save(filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        /// <summary>
        /// delete specific element by subnode
        /// </summary>
        /// <param name="snode">select specific element according to the treepath of the subnode</param>
        public bool DeleteElementInfo(SubNode snode)
        {
            try
            {
                // Same lookup and failure rule again, using the sub node's path.
                XmlElement Node = (XmlElement)doc.DocumentElement.SelectSingleNode(snode.nodePath);
                Node.ParentNode.RemoveChild(Node);
                doc.Save(filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        /// <summary>
        /// modify the value of node or attribute
        /// </summary>
        /// <param name="subNode">the old subnode that need to be replaced by the new subnode</param>
        /// <returns>true if modified successfully else return false </returns>
        public bool ModifyNodeInfo(SubNode subNode)
        {
            try
            {
                // Sets only the element text and leaves attributes as they are; assigning
                // InnerText also replaces any child elements of the match with that text.
                XmlNode xn = doc.DocumentElement.SelectSingleNode(subNode.nodePath);
                xn.InnerText = subNode.value;
                doc.Save(FilePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// use to modify attribute info
        /// </summary>
        /// <param name="subNode">subnode whose attributes are written</param>
        public bool ModifyAttributeInfo(SubNode subNode)
        {
            try
            {
                // Attributes in the dictionary are set or overwritten one by one, and attributes
                // already on the element but absent from the dictionary stay.
                XmlElement xn = (XmlElement)doc.DocumentElement.SelectSingleNode(subNode.nodePath);
                if (subNode.attribute != null && subNode.attribute.Count > 0)
                {
                    foreach (KeyValuePair<string, string> subatb in subNode.attribute)
                    {
                        xn.SetAttribute(subatb.Key, subatb.Value);
                    }
                }
                doc.Save(FilePath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool ModifyAttributeInfo(ParentNode parentNode)
        {
            try
            {
                // Same attribute merge as the SubNode overload, applied to the element at the
                // parent node's path.
                XmlElement xn = (XmlElement)doc.DocumentElement.SelectSingleNode(parentNode.nodePath);
                if (parentNode.attribute != null && parentNode.attribute.Count > 0)
                {
                    foreach (KeyValuePair<string, string> subatb in parentNode.attribute)
                    {
                        xn.SetAttribute(subatb.Key, subatb.Value);
                    }
                }
                doc.Save(FilePath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes each sub node's text and then its attributes, each write saving the file; the
        /// result is true only when every sub node succeeded at both, so with three sub nodes and
        /// one unmatched path num ends at 2 and the result is false, and a null or empty list also
        /// gives false.
        /// </summary>
        public bool ModifyBaseNodeInfo(MasterNode mnode)
        {
            try
            {
                if (mnode.subNodes != null && mnode.subNodes.Count > 0)
                {
                    int num=0;
                    foreach (SubNode subNode in mnode.subNodes)
                    {
                        // A failed text write skips the attribute write, so a sub node whose path
                        // matches nothing is not counted.
                        if (!ModifyNodeInfo(subNode))
                        {
                            continue;
                        }
                        if (!ModifyAttributeInfo(subNode))
                        {
                            continue;
                        }
                        num++;
                    }
                    if (mnode.subNodes.Count == num)
                        return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes each parent node's attributes and, when that succeeds, the text and attributes of
        /// its sub nodes through the SubNode methods, each of which saves the file.
        /// </summary>
        public bool ModifyComptNodeInfo(MasterNode compt)
        {
            try
            {
                if (compt.parentNodes != null && compt.parentNodes.Count > 0)
                {
                    int num = 0;
                    foreach (ParentNode parent in compt.parentNodes)
                    {
                        if (ModifyAttributeInfo(parent) )
                        {
                            if (parent.subNodes != null && parent.subNodes.Count > 0)
                            {
                                int numparent = 0;
                                foreach (SubNode subNode in parent.subNodes)
                                {
                                    if (!ModifyNodeInfo(subNode))
                                    {
                                        continue;
                                    }
                                    if (!ModifyAttributeInfo(subNode))
                                    {
                                        continue;
                                    }
                                    numparent++;
                                }
                            }
                            if(parent.subNodes.Count==num)
                                break;
                            num++;
                        }
                    }
                    if (compt.parentNodes.Count == num)
                        return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// find a subnode's info according to the specify path
        /// </summary>
        /// <param name="nodePath">the specific path use to find the element node</param>
        /// <returns>the element value and attributes; fields left empty if not found</returns>
        public SubNode FindSubNodesInfo(string nodePath)
        {
            // Starts from an empty node so that a failed lookup still returns a value; its name
            // stays null, which the parent and base finders use to drop it.
            SubNode node = new SubNode();
            try
            {
                XmlElement xn = (XmlElement)doc.DocumentElement.SelectSingleNode(nodePath);
                // InnerText joins the text of all descendants, so a match with child elements
                // reports their combined text.
                node.value = (string)xn.InnerText;
                node.attribute = new Dictionary<string, string>();
                XmlAttributeCollection xam = xn.Attributes;
                if (xam.Count > 0)
                {
                    foreach (XmlAttribute subnode in xam)
                    {
                        // Attribute names within one element are unique in XML, so Add cannot meet
                        // a duplicate key here.
                        node.attribute.Add(subnode.Name, subnode.Value);
                    }
                }
                node.nodePath = nodePath;
                // The name is the last path segment, so Informs/Notice3/times gives times, and a
                // path without a slash is its own name.
                if (nodePath.Contains('/'))
                {
                    string[] subpaths = nodePath.Split('/');
                    if (subpaths.Length > 0)
                        node.name = subpaths[subpaths.Length - 1];
                    else
                        node.name = "";
                }
                else
                    node.name = nodePath;
            }
            catch (Exception)
            {
            }

            return node;
        }

        /// <summary>
        /// find the specified parentnode 
        /// </summary>
        /// <param name="nodePath">the parentnode's path in the xml file</param>
        /// <returns>if found return the specific parentnode</returns>
        public ParentNode FindParentNodeInfo(string nodePath)
        {
            ParentNode pnode = new ParentNode();
            try
            {
                XmlNode xn = doc.DocumentElement.SelectSingleNode(nodePath);
                pnode.subNodes = new List<SubNode>();
                // A missing node throws at this ChildNodes access, leaving subNodes empty and the
                // attributes, path and name unset in the returned value.
                if (xn.ChildNodes.Count > 0)
                {
                    foreach (XmlNode subnode in xn.ChildNodes)
                    {
                        // Children are looked up again by name, so siblings that share a name each
                        // resolve to the first of them and appear as repeated copies of it; a text
                        // child gives a path ending in #text, whose lookup fails, so it is
                        // dropped.
                        string newpath = nodePath + "/" + subnode.Name;
                        SubNode subN = FindSubNodesInfo(newpath);
                        // Only lookups that succeeded carry a name, so this skips children that
                        // could not be read.
                        if (subN.name != "" && subN.name != null)
                        {
                            pnode.subNodes.Add(subN);
                        }

                    }
                }
                pnode.attribute = new Dictionary<string, string>();
                XmlAttributeCollection xam = xn.Attributes;

                if (xam.Count > 0)
                {
                    foreach (XmlAttribute subnode in xam)
                    {
                        pnode.attribute.Add(subnode.Name, subnode.Value);
                    }
                }
                pnode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] subpaths = nodePath.Split('/');
                    if (subpaths.Length > 0)
                        pnode.name = subpaths[subpaths.Length - 1];
                    else
                        pnode.name = "";
                }
                else
                    pnode.name = nodePath;
            }
            catch (Exception)
            {
            }

            return pnode;
        }
        /// <summary> /// 
        /// find the specified basenode 
        /// </summary> /// 
        /// <param name="nodePath">the masternode's path in the xml file</param>
        /// <returns>if found return the specific masternode</returns> 
        public MasterNode FindBaseNodesInfo(string nodePath)
        {
            // Works like FindParentNodeInfo but fills only subNodes, leaving attributes and
            // parentNodes unset, which matches the shape AddElementInfo writes.
            MasterNode mnode = new MasterNode();
            try
            {
                XmlElement xn = (XmlElement)doc.DocumentElement.SelectSingleNode(nodePath);
                doc.DocumentElement.SelectSingleNode(nodePath);
                mnode.subNodes = new List<SubNode>();
                if (xn.ChildNodes.Count > 0)
                {
                    foreach (XmlNode subnode in xn.ChildNodes)
                    {
                        string newpath = nodePath + "/" + subnode.Name;
                        SubNode subN = FindSubNodesInfo(newpath);
                        // The loop body runs at most once because of the break, so it adds the sub
                        // node only when its lookup produced a name.
                        while (subN.name != null && subN.name != "")
                        {
                            mnode.subNodes.Add(subN);
                            break;
                        }
                    }
                }
                mnode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] subpaths = nodePath.Split('/');
                    if (subpaths.Length > 0)
                        mnode.name = subpaths[subpaths.Length - 1];
                    else
                        mnode.name = "";
                }
                else
                    mnode.name = nodePath;
            }
            catch (Exception)
            {
            }

            return mnode;
        }
        /// <summary>
        /// 获取公告节点的列表
        /// </summary>
        public MasterNode FindInformNodeInfo(string nodePath)
        {
            // Reads each child of the matched element as a whole notice through
            // FindParentNodeInfo, so the result carries parentNodes, the shape AddElementComponent
            // writes, plus an empty subNodes list.
            MasterNode mnode = new MasterNode();
            try
            {
                XmlNode xn = doc.DocumentElement.SelectSingleNode(nodePath);
                int num = 0;
                string[] names;
                mnode.subNodes = new List<SubNode>();
                mnode.parentNodes = new List<ParentNode>();
                if (xn.ChildNodes.Count > 0)
                {
                    while (num < xn.ChildNodes.Count)
                    {
                        if (xn.ChildNodes[num] != null)
                        {
                            XmlNode xmln = xn.ChildNodes[num];
                            ParentNode parentN = new ParentNode();
                            // Uses the same by-name lookup as FindParentNodeInfo: notices written
                            // as Notice1 and Notice2 have distinct names, so each resolves to
                            // itself, while same-named siblings would repeat the first.
                            string newpath = nodePath + "/" + xmln.Name;
                            parentN = FindParentNodeInfo(newpath);
                            if (parentN.name != "" && parentN.name != null)
                            {
                                mnode.parentNodes.Add(parentN);
                            }
                        }
                        num++;
                    }
                }
                // When the lookup above fails, the catch skips this step, so the path and name
                // stay null and callers can detect the failure by the missing name.
                mnode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    names = nodePath.Split('/');
                    if (names.Length > 0)
                    {
                        mnode.name = names[names.Length - 1];
                    }
                    else
                    {
                        mnode.name = "";
                    }
                }
                else
                {
                    mnode.name = nodePath;
                }
            }
            catch (Exception)
            {
            }

            return mnode;
        }

    }
}
