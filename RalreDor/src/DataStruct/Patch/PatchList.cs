/*
 * Keeps an XML patch list in memory as an XmlDocument and mirrors each change to disk. The
 * document has a configuration root holding header, sorftware and patchs sections. The constructor
 * prepares in-memory node templates and an empty document. Setting FilePath then loads the file,
 * or creates it with just a declaration and the root. Callers fill the templates with the Init and
 * Add methods, and AddElementInfo or AddElementComponent turn a descriptor into elements; the
 * Delete, Modify and Find methods locate elements by XPath evaluated from the root element. The
 * bool methods catch any exception and return false, and the Find methods swallow errors and
 * return a partly filled or default node.
 */
using RalreDor.DataStruct.Patch;
using RalreDor.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace RalreDor.DataStruct.Patch
{
    /// <summary>
    /// One XmlDocument (_xmlDoc) and one path (_filePath) are shared by every method; the public
    /// descriptor fields are templates that callers adjust and pass back into the Add methods.
    /// </summary>
    public class PatchList
    {
        /// <summary>
        /// Builds only in-memory state: the section descriptors, an empty XmlDocument and the
        /// header and software templates. No file is touched until FilePath is set, and until then
        /// Doc has no root element, so the Add methods skip appending and the Delete and Modify
        /// methods return false. The patch-file templates are not filled here; InitPatchFileInfo
        /// must run before AddPatchFileInfo.
        /// </summary>
        public PatchList()
        {
            this.makeBasicInit();
            // Doc must exist before anything reads it, because the FilePath setter and every other
            // method dereference it.
            this.InitXMLDocFile();
            this.InitMasterInfo();
            this.InitSorftwareInfo();
        }

        /// <summary>
        /// Opens the list file at filePath, or creates it when it does not exist.
        /// </summary>
        public PatchList(string filePath) : this()
        {
            // Runs after the chained constructor, so Doc already exists when the setter loads or
            // creates the file. The type field is still 0 at this point, so a newly created file
            // gets type="0" on its root.
            this.FilePath = filePath;
        }

        /// <summary>
        /// Where the list file sits below the update root.
        /// </summary>
        public static readonly string PatchListFile = UpdateCommString.PathSymbolSlash + UpdateCommFile.PATCH_FILE_NAME;

        /// <summary>
        /// Gives the three sections names, paths and empty lists, so AddBaseMasterInfo,
        /// AddSorftwareInfo and AddPatchFile can append without null checks. The header path keeps
        /// the root's name, while the other two paths start below the root.
        /// </summary>
        private void makeBasicInit()
        {
            this.header.name = "header";
            this.header.nodePath = "configuration/header";
            this.header.parentNodes = new List<ParentNode>();
            this.header.subNodes = new List<SubNode>();
            this.sorftware.name = "sorftware";
            this.sorftware.nodePath = "sorftware";
            this.sorftware.parentNodes = new List<ParentNode>();
            this.sorftware.subNodes = new List<SubNode>();
            this.patchs.name = "patchs";
            this.patchs.nodePath = "patchs";
            this.patchs.parentNodes = new List<ParentNode>();
            this.patchs.subNodes = new List<SubNode>();
        }

        /// <summary>
        /// Fills the template for the header's version element. Its text is the version string from
        /// the resource file, and its two attributes start empty, ready to be filled before
        /// AddBaseMasterInfo and AddElementInfo write it. Calling it again assigns a new attribute
        /// dictionary, dropping values a caller had set.
        /// </summary>
        public void InitMasterInfo()
        {
            this.masterInfo.name = "version";
            this.masterInfo.nodePath = "configuration/header/version";
            this.masterInfo.value = Resources.RalreDor_Version;
            this.masterInfo.attribute = new Dictionary<string, string>();
            this.masterInfo.attribute.Add("major", "");
            this.masterInfo.attribute.Add("minor", "");
        }

        /// <summary>
        /// Fills the template for the sorftware section's guidV1 element with empty text and one
        /// attribute whose value comes from the resource file.
        /// </summary>
        public void InitSorftwareInfo()
        {
            this.wareInfo.name = "guidV1";
            this.wareInfo.nodePath = "configuration/sorftware/guidV1";
            this.wareInfo.value = "";
            this.wareInfo.attribute = new Dictionary<string, string>();
            this.wareInfo.attribute.Add("kuGouMac", Resources.SoftwareMac);
        }

        /// <summary>
        /// Resets the patch-file template and its two child templates. AddPatchFileInfo appends a
        /// number to these names and paths and adds to the child list, so this must run before each
        /// AddPatchFileInfo call or the suffixes and children pile up. patchInfo starts with six
        /// empty attributes and patchNote with none; their paths begin with a slash so they can be
        /// joined onto the file path.
        /// </summary>
        public void InitPatchFileInfo()
        {
            this.PatchFile.name = "patchs/file";
            this.PatchFile.nodePath = "patchs/file";
            this.PatchFile.subNodes = new List<SubNode>();
            this.PatchFile.attribute = new Dictionary<string, string>();
            this.patchInfo.name = "patchInfo";
            this.patchInfo.nodePath = "/patchInfo";
            this.patchInfo.value = "";
            this.patchInfo.attribute = new Dictionary<string, string>();
            this.patchInfo.attribute.Add("name", "");
            this.patchInfo.attribute.Add("version", "");
            this.patchInfo.attribute.Add("size", "");
            this.patchInfo.attribute.Add("md5", "");
            this.patchInfo.attribute.Add("date", "");
            this.patchInfo.attribute.Add("path", "");
            this.patchNote.name = "patchNote";
            this.patchNote.nodePath = "/patchNote";
            this.patchNote.value = "";
            this.patchNote.attribute = new Dictionary<string, string>();
        }

        /// <summary>
        /// Appends the version template to the header's child list. Calling it twice lists it
        /// twice, and AddElementInfo would then write two version elements.
        /// </summary>
        public void AddBaseMasterInfo()
        {
            this.header.subNodes.Add(this.masterInfo);
        }

        /// <summary>
        /// Appends the guidV1 template to the sorftware section; repeated calls add it again, just
        /// as with the header.
        /// </summary>
        public void AddSorftwareInfo()
        {
            this.sorftware.subNodes.Add(this.wareInfo);
        }

        /// <summary>
        /// Numbers the current patch-file template and hangs its two children under it. Example
        /// right after InitPatchFileInfo with num 3: name and nodePath become "patchs/file3",
        /// patchInfo's path becomes "patchs/file3/patchInfo" and patchNote's becomes
        /// "patchs/file3/patchNote". AddElementComponent later keeps only the last segment of each
        /// path, producing a file3 element with patchInfo and patchNote children.
        /// </summary>
        public void AddPatchFileInfo(int num)
        {
            string text = this.PatchFile.name;
            this.PatchFile.name = text + num;
            string nodePath = this.PatchFile.nodePath;
            this.PatchFile.nodePath = nodePath + num;
            this.patchInfo.nodePath = this.PatchFile.nodePath + this.patchInfo.nodePath;
            this.PatchFile.subNodes.Add(this.patchInfo);
            this.patchNote.nodePath = this.PatchFile.nodePath + this.patchNote.nodePath;
            this.PatchFile.subNodes.Add(this.patchNote);
        }

        /// <summary>
        /// Queues a filled patch entry on the patchs section; nothing reaches the document until
        /// AddElementComponent(patchs) runs.
        /// </summary>
        public void AddPatchFile(ParentNode patch)
        {
            this.patchs.parentNodes.Add(patch);
        }

        public string FilePath
        {
            get
            {
                return this._filePath;
            }
            set
            {
                // The path is stored before branching because CreateFile saves to _filePath. A
                // missing file is created with only a declaration and the root element, and
                // CreateFile's false result is ignored here. An existing file is loaded into Doc,
                // and errors from Load, such as malformed XML, are not caught and reach the
                // caller.
                this._filePath = value;
                bool flag = !File.Exists(this._filePath);
                if (flag)
                {
                    this.CreateFile();
                }
                else
                {
                    this.Doc.Load(this._filePath);
                }
            }
        }

        /// <summary>
        /// The setter is private; only InitXMLDocFile replaces the document.
        /// </summary>
        public XmlDocument Doc
        {
            get
            {
                return this._xmlDoc;
            }
            private set
            {
                this._xmlDoc = value;
            }
        }

        /// <summary>
        /// Replaces the in-memory document. Calling it after FilePath was set drops what was loaded
        /// or created, without touching the file.
        /// </summary>
        public void InitXMLDocFile()
        {
            this._xmlDoc = new XmlDocument();
        }

        /// <summary>
        /// Writes a fresh file: a declaration, then a configuration root carrying type as a string.
        /// It only succeeds on an empty Doc; a second call finds nodes already present, AppendChild
        /// throws and the method returns false. A null or unwritable path also ends in false.
        /// </summary>
        public bool CreateFile()
        {
            bool result;
            try
            {
                XmlDeclaration newChild = this.Doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                this.Doc.AppendChild(newChild);
                XmlElement xmlElement = this.Doc.CreateElement("configuration");
                xmlElement.SetAttribute("type", this.type.ToString());
                this.Doc.AppendChild(xmlElement);
                this.Doc.Save(this._filePath);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// This builds one element named after the last segment of mnode.nodePath (the header's
        /// "configuration/header" gives "header"), gives it a child for each SubNode, and appends
        /// it under the document root. The save happens only when a file path is set; otherwise
        /// nothing reaches the document, yet the method still returns true.
        /// </summary>
        public bool AddElementInfo(MasterNode mnode)
        {
            bool result;
            try
            {
                // The element is named after the text following the last slash. Each child's name
                // comes from its nodePath the same way, or from the whole nodePath when it has no
                // slash; "configuration/header/version" gives "version", and that child receives
                // the template's text and attributes.
                XmlNode xmlNode = this.Doc.CreateElement(mnode.nodePath.Substring(mnode.nodePath.LastIndexOf('/') + 1));
                bool flag = mnode.subNodes != null && mnode.subNodes.Count > 0;
                if (flag)
                {
                    foreach (SubNode subNode in mnode.subNodes)
                    {
                        string text = subNode.nodePath;
                        bool flag2 = text.Contains('/');
                        if (flag2)
                        {
                            string[] array = text.Split(new char[]
                            {
                                '/'
                            });
                            bool flag3 = array.Length != 0;
                            if (flag3)
                            {
                                text = array[array.Length - 1];
                            }
                            else
                            {
                                text = subNode.name;
                            }
                        }
                        XmlElement xmlElement = this.Doc.CreateElement(text);
                        xmlElement.InnerText = subNode.value;
                        bool flag4 = subNode.attribute != null && subNode.attribute.Count > 0;
                        if (flag4)
                        {
                            foreach (KeyValuePair<string, string> keyValuePair in subNode.attribute)
                            {
                                xmlElement.SetAttribute(keyValuePair.Key, keyValuePair.Value);
                            }
                        }
                        xmlNode.AppendChild(xmlElement);
                    }
                }
                // The new element joins the tree only here. Each call appends another element even
                // if one with the same name exists, and later XPath lookups find only the first of
                // them.
                bool flag6 = this._filePath != null;
                if (flag6)
                {
                    this.Doc.DocumentElement.AppendChild(xmlNode);
                    this.Doc.Save(this._filePath);
                }
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes a three-level block. The top element is named after compt.nodePath as given, it
        /// gets one child per ParentNode named after that node's last path segment and carrying its
        /// attributes, and below each of those sits one element per SubNode with text and
        /// attributes. For the patchs section holding entry 3, the result is patchs/file3/patchInfo
        /// and patchs/file3/patchNote under the root. The section path is not trimmed, so it must
        /// be a single XML name; a slash makes CreateElement throw and the method return false. As
        /// with AddElementInfo, nothing is appended or saved while _filePath is null, yet true is
        /// returned.
        /// </summary>
        public bool AddElementComponent(MasterNode compt)
        {
            bool result;
            try
            {
                XmlNode xmlNode = this.Doc.CreateElement(compt.nodePath);
                bool flag = compt.parentNodes != null && compt.parentNodes.Count > 0;
                if (flag)
                {
                    foreach (ParentNode parentNode in compt.parentNodes)
                    {
                        string text = parentNode.nodePath;
                        bool flag2 = text.Contains('/');
                        if (flag2)
                        {
                            string[] array = text.Split(new char[]
                            {
                                '/'
                            });
                            bool flag3 = array.Length != 0;
                            if (flag3)
                            {
                                text = array[array.Length - 1];
                            }
                            else
                            {
                                text = parentNode.name;
                            }
                        }
                        XmlElement xmlElement = this.Doc.CreateElement(text);
                        bool flag4 = parentNode.attribute != null && parentNode.attribute.Count > 0;
                        if (flag4)
                        {
                            foreach (KeyValuePair<string, string> keyValuePair in parentNode.attribute)
                            {
                                xmlElement.SetAttribute(keyValuePair.Key, keyValuePair.Value);
                            }
                        }
                        bool flag6 = parentNode.subNodes != null && parentNode.subNodes.Count > 0;
                        if (flag6)
                        {
                            foreach (SubNode subNode in parentNode.subNodes)
                            {
                                string text2 = subNode.nodePath;
                                bool flag7 = text2.Contains('/');
                                if (flag7)
                                {
                                    string[] array2 = text2.Split(new char[]
                                    {
                                        '/'
                                    });
                                    bool flag8 = array2.Length != 0;
                                    if (flag8)
                                    {
                                        text2 = array2[array2.Length - 1];
                                    }
                                    else
                                    {
                                        text2 = subNode.name;
                                    }
                                }
                                XmlElement xmlElement2 = this.Doc.CreateElement(text2);
                                xmlElement2.InnerText = subNode.value;
                                bool flag9 = subNode.attribute != null && subNode.attribute.Count > 0;
                                if (flag9)
                                {
                                    foreach (KeyValuePair<string, string> keyValuePair2 in subNode.attribute)
                                    {
                                        xmlElement2.SetAttribute(keyValuePair2.Key, keyValuePair2.Value);
                                    }
                                }
                                xmlElement.AppendChild(xmlElement2);
                            }
                        }
                        xmlNode.AppendChild(xmlElement);
                    }
                }
                bool flag11 = this._filePath != null;
                if (flag11)
                {
                    this.Doc.DocumentElement.AppendChild(xmlNode);
                    this.Doc.Save(this._filePath);
                }
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Removes only the file on disk: Doc keeps its content and _filePath keeps the path, so a
        /// later save writes the file again. A null path throws and ends in false. A missing file
        /// in an existing directory does not throw, so that case returns true.
        /// </summary>
        public bool DeleteFile()
        {
            bool result;
            try
            {
                File.Delete(this._filePath);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// nodePath is an XPath evaluated from the root element, so "sorftware/guidV1" addresses
        /// configuration/sorftware/guidV1. Only the first match is removed. When nothing matches,
        /// SelectSingleNode gives null, the ParentNode access throws, and the method returns false
        /// without saving.
        /// </summary>
        public bool DeleteElementInfo(MasterNode mnode)
        {
            bool result;
            try
            {
                XmlElement xmlElement = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(mnode.nodePath);
                xmlElement.ParentNode.RemoveChild(xmlElement);
                this.Doc.Save(this._filePath);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same lookup and removal for a ParentNode. For example, "patchs/file3" removes that entry
        /// together with its patchInfo and patchNote children.
        /// </summary>
        public bool DeleteElementInfo(ParentNode pnode)
        {
            bool result;
            try
            {
                XmlElement xmlElement = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(pnode.nodePath);
                xmlElement.ParentNode.RemoveChild(xmlElement);
                this.Doc.Save(this._filePath);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same lookup and removal for a single SubNode path such as "patchs/file3/patchNote"; its
        /// parent stays in place.
        /// </summary>
        public bool DeleteElementInfo(SubNode snode)
        {
            bool result;
            try
            {
                XmlElement xmlElement = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(snode.nodePath);
                xmlElement.ParentNode.RemoveChild(xmlElement);
                this.Doc.Save(this._filePath);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Replaces the element's whole content with subNode.value as text, so any child elements
        /// under it are dropped while attributes stay. The save follows at once. A path that
        /// matches nothing, or that matches a node that is not an element, ends in false.
        /// </summary>
        public bool ModifyNodeInfo(SubNode subNode)
        {
            bool result;
            try
            {
                XmlElement xmlElement = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(subNode.nodePath);
                xmlElement.InnerText = subNode.value;
                this.Doc.Save(this._filePath);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sets or overwrites each listed attribute and leaves the element's other attributes in
        /// place. With a null or empty dictionary the element is never dereferenced, so the method
        /// saves and returns true even when the path matches nothing.
        /// </summary>
        public bool ModifyAttributeInfo(SubNode subNode)
        {
            bool result;
            try
            {
                XmlElement xmlElement = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(subNode.nodePath);
                bool flag = subNode.attribute != null && subNode.attribute.Count > 0;
                if (flag)
                {
                    foreach (KeyValuePair<string, string> keyValuePair in subNode.attribute)
                    {
                        xmlElement.SetAttribute(keyValuePair.Key, keyValuePair.Value);
                    }
                }
                this.Doc.Save(this._filePath);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same attribute update for a ParentNode's element; its child elements are not touched.
        /// </summary>
        public bool ModifyAttributeInfo(ParentNode parentNode)
        {
            bool result;
            try
            {
                XmlElement xmlElement = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(parentNode.nodePath);
                bool flag = parentNode.attribute != null && parentNode.attribute.Count > 0;
                if (flag)
                {
                    foreach (KeyValuePair<string, string> keyValuePair in parentNode.attribute)
                    {
                        xmlElement.SetAttribute(keyValuePair.Key, keyValuePair.Value);
                    }
                }
                this.Doc.Save(this._filePath);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Applies each SubNode's text and then its attributes, counting the nodes where both steps
        /// succeed. Attributes are tried only after the text update worked. The method returns true
        /// only when the count equals the list length, and a null or empty list returns false. Each
        /// step saves on its own, so nothing is rolled back: with three SubNodes and one missing
        /// path, the other two are already written when false comes back.
        /// </summary>
        public bool ModifyBaseNodeInfo(MasterNode mnode)
        {
            bool result;
            try
            {
                bool flag = mnode.subNodes != null && mnode.subNodes.Count > 0;
                if (flag)
                {
                    int num = 0;
                    foreach (SubNode subNode in mnode.subNodes)
                    {
                        bool flag2 = this.ModifyNodeInfo(subNode);
                        if (flag2)
                        {
                            bool flag3 = this.ModifyAttributeInfo(subNode);
                            if (flag3)
                            {
                                num++;
                            }
                        }
                    }
                    bool flag4 = mnode.subNodes.Count == num;
                    if (flag4)
                    {
                        return true;
                    }
                }
                result = false;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// For each ParentNode the attributes go first, and only if that succeeds are its SubNodes
        /// updated. A parent counts as done when all its SubNodes succeeded; an empty SubNode list
        /// counts as done, while a null one makes the Count check throw and the whole call return
        /// false. The result is true only when every parent counted. As above, each step saves
        /// immediately, and earlier writes stay when a later one fails.
        /// </summary>
        public bool ModifyComptNodeInfo(MasterNode compt)
        {
            bool result;
            try
            {
                bool flag = compt.parentNodes != null && compt.parentNodes.Count > 0;
                if (flag)
                {
                    int num = 0;
                    foreach (ParentNode parentNode in compt.parentNodes)
                    {
                        bool flag2 = this.ModifyAttributeInfo(parentNode);
                        if (flag2)
                        {
                            int num2 = 0;
                            bool flag3 = parentNode.subNodes != null && parentNode.subNodes.Count > 0;
                            if (flag3)
                            {
                                foreach (SubNode subNode in parentNode.subNodes)
                                {
                                    bool flag4 = this.ModifyNodeInfo(subNode);
                                    if (flag4)
                                    {
                                        bool flag5 = this.ModifyAttributeInfo(subNode);
                                        if (flag5)
                                        {
                                            num2++;
                                        }
                                    }
                                }
                            }
                            bool flag6 = parentNode.subNodes.Count == num2;
                            if (flag6)
                            {
                                num++;
                            }
                        }
                    }
                    bool flag7 = compt.parentNodes.Count == num;
                    if (flag7)
                    {
                        return true;
                    }
                }
                result = false;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads one element into a SubNode: its text, all its attributes, the given path, and as
        /// name the text after the last slash, or the whole path when it has none
        /// ("patchs/file3/patchInfo" gives "patchInfo"). Errors are swallowed, such as no match, a
        /// non-element result or a path that is not valid XPath. In that case the node comes back
        /// with name never assigned, because name is set last, and callers test name for null or
        /// empty to detect the failure.
        /// </summary>
        public SubNode FindSubNodesInfo(string nodePath)
        {
            SubNode subNode = default(SubNode);
            try
            {
                XmlElement xmlElement = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(nodePath);
                subNode.value = xmlElement.InnerText;
                subNode.attribute = new Dictionary<string, string>();
                XmlAttributeCollection attributes = xmlElement.Attributes;
                bool flag = attributes.Count > 0;
                if (flag)
                {
                    IEnumerator enumerator = attributes.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            object obj = enumerator.Current;
                            XmlAttribute xmlAttribute = (XmlAttribute)obj;
                            subNode.attribute.Add(xmlAttribute.Name, xmlAttribute.Value);
                        }
                    }
                    finally
                    {
                        IDisposable disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
                subNode.nodePath = nodePath;
                bool flag3 = nodePath.Contains('/');
                if (flag3)
                {
                    string[] array = nodePath.Split(new char[]
                    {
                        '/'
                    });
                    bool flag4 = array.Length != 0;
                    if (flag4)
                    {
                        subNode.name = array[array.Length - 1];
                    }
                    else
                    {
                        subNode.name = "";
                    }
                }
                else
                {
                    subNode.name = nodePath;
                }
            }
            catch (Exception)
            {
            }
            return subNode;
        }

        /// <summary>
        /// Builds a ParentNode by calling FindSubNodesInfo with nodePath + "/" + each child's name,
        /// keeping only results with a non-empty name. It then copies the node's own attributes and
        /// derives name as FindSubNodesInfo does. Text and comment children have names like
        /// "#text", which form an invalid XPath, so they fail inside FindSubNodesInfo and are
        /// skipped. Two children with the same name both resolve to the first, so that entry
        /// appears twice. A missing node returns an empty SubNode list and a null name.
        /// </summary>
        public ParentNode FindParentNodeInfo(string nodePath)
        {
            ParentNode parentNode = default(ParentNode);
            try
            {
                XmlNode xmlNode = this.Doc.DocumentElement.SelectSingleNode(nodePath);
                parentNode.subNodes = new List<SubNode>();
                bool flag = xmlNode.ChildNodes.Count > 0;
                if (flag)
                {
                    IEnumerator enumerator = xmlNode.ChildNodes.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            object obj = enumerator.Current;
                            XmlNode xmlNode2 = (XmlNode)obj;
                            SubNode item = this.FindSubNodesInfo(nodePath + "/" + xmlNode2.Name);
                            bool flag2 = item.name == null;
                            if (!flag2)
                            {
                                bool flag3 = !(item.name == "");
                                if (flag3)
                                {
                                    parentNode.subNodes.Add(item);
                                }
                            }
                        }
                    }
                    finally
                    {
                        IDisposable disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
                parentNode.attribute = new Dictionary<string, string>();
                XmlAttributeCollection attributes = xmlNode.Attributes;
                bool flag4 = attributes.Count > 0;
                if (flag4)
                {
                    IEnumerator enumerator = attributes.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            object obj2 = enumerator.Current;
                            XmlAttribute xmlAttribute = (XmlAttribute)obj2;
                            parentNode.attribute.Add(xmlAttribute.Name, xmlAttribute.Value);
                        }
                    }
                    finally
                    {
                        IDisposable disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
                parentNode.nodePath = nodePath;
                bool flag6 = nodePath.Contains('/');
                if (flag6)
                {
                    string[] array = nodePath.Split(new char[]
                    {
                        '/'
                    });
                    bool flag7 = array.Length != 0;
                    if (flag7)
                    {
                        parentNode.name = array[array.Length - 1];
                    }
                    else
                    {
                        parentNode.name = "";
                    }
                }
                else
                {
                    parentNode.name = nodePath;
                }
            }
            catch (Exception)
            {
            }
            return parentNode;
        }

        /// <summary>
        /// Same child walk as FindParentNodeInfo, but without reading attributes. The node must be
        /// an element, or the cast fails and an empty result comes back. For a file written from
        /// the sorftware template, "sorftware" yields a node named sorftware whose SubNodes include
        /// guidV1.
        /// </summary>
        public MasterNode FindBaseNodesInfo(string nodePath)
        {
            MasterNode masterNode = default(MasterNode);
            try
            {
                XmlElement xmlElement = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(nodePath);
                masterNode.subNodes = new List<SubNode>();
                bool flag = xmlElement.ChildNodes.Count > 0;
                if (flag)
                {
                    IEnumerator enumerator = xmlElement.ChildNodes.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            object obj = enumerator.Current;
                            XmlNode xmlNode = (XmlNode)obj;
                            string text = nodePath + "/" + xmlNode.Name;
                            SubNode subNode = this.FindSubNodesInfo(text);
                            bool flag2 = subNode.name == null;
                            if (!flag2)
                            {
                                bool flag3 = !(subNode.name == "");
                                if (flag3)
                                {
                                    masterNode.subNodes.Add(subNode);
                                }
                            }
                        }
                    }
                    finally
                    {
                        IDisposable disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
                masterNode.nodePath = nodePath;
                bool flag4 = nodePath.Contains('/');
                if (flag4)
                {
                    string[] array = nodePath.Split(new char[]
                    {
                        '/'
                    });
                    bool flag5 = array.Length != 0;
                    if (flag5)
                    {
                        masterNode.name = array[array.Length - 1];
                    }
                    else
                    {
                        masterNode.name = "";
                    }
                }
                else
                {
                    masterNode.name = nodePath;
                }
            }
            catch (Exception)
            {
            }
            return masterNode;
        }

        /// <summary>
        /// Reads a section of patch entries: every child becomes a ParentNode through
        /// FindParentNodeInfo, so "patchs" gives entries such as file3 with patchInfo and patchNote
        /// SubNodes. The section's own SubNode list stays empty and its attributes are not read. As
        /// with the other lookups, same-named children resolve to the first match.
        /// </summary>
        public MasterNode FindPatchNodeInfo(string nodePath)
        {
            MasterNode masterNode = default(MasterNode);
            try
            {
                XmlNode xmlNode = this.Doc.DocumentElement.SelectSingleNode(nodePath);
                masterNode.subNodes = new List<SubNode>();
                masterNode.parentNodes = new List<ParentNode>();
                int num = 0;
                bool flag = xmlNode.ChildNodes.Count > 0;
                if (flag)
                {
                    while (num < xmlNode.ChildNodes.Count)
                    {
                        bool flag2 = xmlNode.ChildNodes[num] == null;
                        if (!flag2)
                        {
                            string text = nodePath + "/" + xmlNode.ChildNodes[num].Name;
                            ParentNode item = this.FindParentNodeInfo(text);
                            bool flag3 = item.name == null;
                            if (!flag3)
                            {
                                bool flag4 = !(item.name == "");
                                if (flag4)
                                {
                                    masterNode.parentNodes.Add(item);
                                }
                            }
                        }
                        num++;
                    }
                }
                masterNode.nodePath = nodePath;
                bool flag5 = nodePath.Contains('/');
                if (flag5)
                {
                    string[] array = nodePath.Split(new char[]
                    {
                        '/'
                    });
                    bool flag6 = array.Length != 0;
                    if (flag6)
                    {
                        masterNode.name = array[array.Length - 1];
                    }
                    else
                    {
                        masterNode.name = "";
                    }
                }
                else
                {
                    masterNode.name = nodePath;
                }
            }
            catch (Exception)
            {
            }
            return masterNode;
        }

        /// <summary>
        /// Template for the header section. AddBaseMasterInfo fills its SubNode list, and its path
        /// keeps the root's name.
        /// </summary>
        public MasterNode header;

        public MasterNode sorftware;

        /// <summary>
        /// Holds the entries queued by AddPatchFile, which AddElementComponent writes out.
        /// </summary>
        public MasterNode patchs;

        /// <summary>
        /// Working template for one patch entry, renamed by each AddPatchFileInfo call; reset it
        /// with InitPatchFileInfo between entries.
        /// </summary>
        public ParentNode PatchFile;

        public SubNode masterInfo;

        public SubNode wareInfo;

        /// <summary>
        /// Template for the entry's details element; its six attributes are written as they stand,
        /// so fill them before AddElementComponent runs.
        /// </summary>
        public SubNode patchInfo;

        public SubNode patchNote;

        /// <summary>
        /// Null until FilePath is set. AddElementInfo and AddElementComponent test it before
        /// appending and saving, while the Delete and Modify methods save to it directly.
        /// </summary>
        private string _filePath;

        private XmlDocument _xmlDoc;

        /// <summary>
        /// Written as the root's type attribute only when CreateFile builds a new file, so set it
        /// before FilePath for it to take effect. The value in a loaded file is not read back into
        /// this field.
        /// </summary>
        public int type;
    }
}
