/*
 * Reads and writes two kinds of XML: a language file that holds each form's caption, control
 * texts, tooltips and prompt strings, and short request, control and feedback messages passed
 * around as XML text. On the language side, the code walks a form's control tree and menu items
 * recursively. It writes one flat element per named control under an element named after the form,
 * then reads them back by the same names and sets fonts from FrmMain.Cur_LanguageIndex. Each
 * message builder starts from a shared template that empties the document first. Parse_MsgType
 * maps an incoming message onto the R_ and C_ codes declared below.
 */
using System;
using System.Xml;

namespace TalveVel
{
    public class Xml_Process
    {
        #region "定义常量"
        /// <summary>
        /// Root element name for the language document; FindXmlRoot only finds a root with exactly
        /// this name.
        /// </summary>
        public const string Const_Root = "PRINELIX_TalveVel";
        /// <summary>
        /// Every built and parsed message uses this as its document element; parsing fails with
        /// ERROR when the root has another name.
        /// </summary>
        private const string Const_MessageRoot = "message";
        /// <summary>
        /// Holds "LEDPANEL" in built messages, and Parse_MsgType rejects any message whose first
        /// systemtype element differs.
        /// </summary>
        private const string Const_SystemType = "systemtype";
        private const string Const_MessageType = "messagetype";
        private const string Const_RequestType = "requesttype";
        private const string Const_ControlType = "controltype";
        
        /// <summary>
        /// Codes returned by Parse_MsgType for REQUEST messages, one per accepted requesttype
        /// value.
        /// </summary>
        public const string Csn_R_Input = "R_INPUT";
        public const string Csn_R_Intensity = "R_INTENSITY";
        public const string Csn_R_Lock = "R_LOCK";
        public const string Csn_R_Black = "R_BLACK";
        public const string Csn_R_VideoPara = "R_VIDEOPARA";
        public const string Csn_R_Device = "R_DEVICE";
        public const string Csn_R_Temperature = "R_TEMPERATURE";
        
        /// <summary>
        /// Codes returned by Parse_MsgType for CONTROL messages; there is no control counterpart of
        /// TEMPERATURE.
        /// </summary>
        public const string Csn_C_Intensity = "C_INTENSITY";
        public const string Csn_C_Input = "C_INPUT";
        public const string Csn_C_Black = "C_BLACK";
        public const string Csn_C_Lock = "C_LOCK";
        public const string Csn_C_VideoPara = "C_VIDEOPARA";
        public const string Csn_C_Device = "C_DEVICE";

        /// <summary>
        /// Returned by Parse_MsgType for any message it cannot classify, including ones that fail
        /// to parse.
        /// </summary>
        public const string ERROR_MESSAGE = "ERROR";
        #endregion
        #region "公共方法，用于生成语言文件与DOCUMENT的解析"
        #region "生成语言文件的公共方法"
        /// <summary>
        /// Appends a text element under aParentNode and returns it. An empty name adds nothing and
        /// returns null, which is how RecurSive_Save skips unnamed controls. The tooltip attribute
        /// is written only when atooltip is not empty, so the reading code can meet elements with
        /// no attributes.
        /// </summary>
        public System.Xml.XmlElement XMLAddChild(System.Xml.XmlDocument aXmlDoc, System.Xml.XmlElement aParentNode, string aNodeName, string aNodeValue, string atooltip)
        {            
            if (aNodeName != "")
            {
                 System.Xml.XmlElement objchild = aXmlDoc.CreateElement(aNodeName);
                 if (atooltip != "")
                 {
                    objchild.SetAttribute("tooltip",atooltip);
                 }
                 objchild.InnerText = aNodeValue;
                 aParentNode.AppendChild(objchild);
                 return objchild;
            }
            return null;
        }

        /// <summary>
        /// Appends an empty element; callers use the returned element as the parent for the next
        /// level, as the message builders do for request, control and content.
        /// </summary>
        public System.Xml.XmlElement XMLAddNodeName(System.Xml.XmlDocument aXmlDoc, System.Xml.XmlElement aParentNode,string aNodeName)
        {
            System.Xml.XmlElement objchild = aXmlDoc.CreateElement(aNodeName);
            aParentNode.AppendChild(objchild);
            return objchild;
        }

        /// <summary>
        /// Returns the text of the first element with this name anywhere in the document, because
        /// the name is prefixed with "//". For example, "systemtype" becomes "//systemtype". A
        /// missing node gives "", and so does a name that is not a valid XPath step, since that
        /// exception is caught.
        /// </summary>
        public string FindXmlNodeText(System.Xml.XmlDocument aXMLdoc, string aNodeName)
        {            
            string str_tmp = "";
            string str_tmp1 = "";
            try
            {
                str_tmp = "//" + aNodeName;
                System.Xml.XmlNode objnode = aXMLdoc.SelectSingleNode(str_tmp);
                if (objnode == null)
                {
                    return str_tmp1="";
                }
                else
                {
                    str_tmp1 = objnode.InnerText;
                    return str_tmp1;
                }
            }
            catch
            {
                return str_tmp1;
            }
        }

        /// <summary>
        /// The path has no "//", so it is evaluated against the document node and matches only a
        /// document element named Const_Root; any other root yields null.
        /// </summary>
        public System.Xml.XmlElement FindXmlRoot(System.Xml.XmlDocument aXmlDoc)
        {
            System.Xml.XmlElement root = (System.Xml.XmlElement)aXmlDoc.SelectSingleNode(Xml_Process.Const_Root);

            return root;
        }

        /// <summary>
        /// Sets the text of the first matching element anywhere in the document. A missing node is
        /// turned into an exception so that it reaches the same catch as XPath errors. That catch
        /// shows the exception text in a message box and returns false, so this call needs a UI
        /// context.
        /// </summary>
        public bool ModifyXmlNode(System.Xml.XmlDocument aXMLdoc, string NodeName, string NodeInnerText)
        {
            string str_tmp = "";
            bool bret = false;

            try
            {
                str_tmp = "//" + NodeName;
                System.Xml.XmlNode objnode = aXMLdoc.SelectSingleNode(str_tmp);
                if (objnode == null)
                {
                    throw new Exception("要修改的节点不存在！");
                }
                else
                {
                    objnode.InnerText = NodeInnerText;
                    bret = true;
                    return bret;
                }                
            }
            catch(Exception ex)
            {
                bret = false;
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return bret;
            }  
        }

        /// <summary>
        /// Same lookup as FindXmlNode but typed as an element; an invalid name returns null instead
        /// of throwing.
        /// </summary>
        public System.Xml.XmlElement FindXmlElement(System.Xml.XmlDocument aXMLdoc, string aNodeName)
        {
            string str_tmp = "";
            System.Xml.XmlElement objelement;
            try
            {
                str_tmp = "//" + aNodeName;
                objelement = (System.Xml.XmlElement)aXMLdoc.SelectSingleNode(str_tmp);
                return (objelement);
            }
            catch
            {
                objelement=null;
                return null;
            }
        }

        /// <summary>
        /// First node named aNodeName anywhere in the document, or null when there is none or the
        /// name is not a valid XPath step.
        /// </summary>
        public System.Xml.XmlNode FindXmlNode(System.Xml.XmlDocument aXMLdoc, string aNodeName)
        {
            string str_tmp = "";
            System.Xml.XmlNode objnode;
            try
            {
                str_tmp = "//" + aNodeName;
                objnode = aXMLdoc.SelectSingleNode(str_tmp);
                return (objnode);
            }
            catch
            {
                objnode = null;
                return null;
            }
        }
        #endregion       
        #region "设置语言"
        /// <summary>
        /// Builds an in-memory document with a UTF-8 declaration placed before a Const_Root element
        /// that carries System and Ver attributes.
        /// </summary>
        public void Create_Template()
        {
            System.Xml.XmlDocument objXmlDoc = new System.Xml.XmlDocument();
            // Appending the root before inserting the declaration works because InsertBefore
            // places the declaration ahead of the root.
            objXmlDoc.RemoveAll();

            //创建根元素
            System.Xml.XmlElement objRoot = objXmlDoc.CreateElement(Xml_Process.Const_Root);
            objRoot.SetAttribute("System", "SynchroLED_Ctrl");
            objRoot.SetAttribute("Ver", "3.4");
            objXmlDoc.AppendChild(objRoot);
            //创建Declaration
            System.Xml.XmlDeclaration objDeclaration = objXmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            objXmlDoc.InsertBefore(objDeclaration, objRoot);
        }
        /// <summary>
        /// Writes every matching control in the tree as a direct child of aNode, not nested by
        /// container. Names must therefore be unique within a form, since find_Controls reads them
        /// back by name as children of the form element.
        /// </summary>
        public static void RecurSive_Save(System.Xml.XmlDocument aXmlDoc, System.Xml.XmlElement aNode, System.Windows.Forms.Control aCtrl)
        {
            string ctrlTypeName = aCtrl.GetType().ToString();
            // The check compares the exact runtime type name, so a class derived from one of these
            // controls is not written itself, although its children are still walked below.
            if (ctrlTypeName == "System.Windows.Forms.Label" || ctrlTypeName == "System.Windows.Forms.Button" || ctrlTypeName == "System.Windows.Forms.GroupBox" || ctrlTypeName == "System.Windows.Forms.CheckBox" || ctrlTypeName == "System.Windows.Forms.Panel" || ctrlTypeName == "System.Windows.Forms.TabControl" || ctrlTypeName == "System.Windows.Forms.TabPage" || ctrlTypeName == "System.Windows.Forms.RadioButton")
            {
                Xml_Process xml_Process = new Xml_Process();
                // The control's Tag becomes the tooltip attribute; a null Tag saves no tooltip
                // attribute.
                if (aCtrl.Tag != null)
                {
                    xml_Process.XMLAddChild(aXmlDoc, aNode, aCtrl.Name, aCtrl.Text, aCtrl.Tag.ToString());
                }
                else
                {
                    xml_Process.XMLAddChild(aXmlDoc, aNode, aCtrl.Name, aCtrl.Text, "");
                }
            }
            if (!aCtrl.HasChildren)
            {
                return;
            }
            for (int i = 0; i < aCtrl.Controls.Count; i++)
            {
                Xml_Process.RecurSive_Save(aXmlDoc, aNode, aCtrl.Controls[i]);

            }
        }
        /// <summary>
        /// Writes the menu item and all its ToolStripMenuItem descendants flat under aNode, one
        /// element each, keeping item text and tooltip.
        /// </summary>
        public static void RecurSive_SaveMenu(System.Xml.XmlDocument aXmlDoc, System.Xml.XmlElement aNode, System.Windows.Forms.ToolStripMenuItem aMenuItem)
        {
            Xml_Process xml_Process = new Xml_Process();
            xml_Process.XMLAddChild(aXmlDoc, aNode, aMenuItem.Name, aMenuItem.Text, aMenuItem.ToolTipText);
            if (aMenuItem.HasDropDownItems)
            {
                for (int i = 0; i < aMenuItem.DropDownItems.Count; i++)
                {
                    // Only items whose exact type is ToolStripMenuItem are written or descended
                    // into; separators and other drop-down item types are skipped.
                    if (aMenuItem.DropDownItems[i].GetType().ToString() == "System.Windows.Forms.ToolStripMenuItem")
                    {
                        Xml_Process.RecurSive_SaveMenu(aXmlDoc, aNode, (System.Windows.Forms.ToolStripMenuItem)aMenuItem.DropDownItems[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Reads a control's text and tooltip from the child of aNode with the control's name, then
        /// walks its children. It uses the static MyToolTip shared by all forms, not a per-form
        /// tooltip.
        /// </summary>
        public static void find_Controls(System.Xml.XmlNode aNode, System.Windows.Forms.Control aControl)
        {
            int tmpi = 0;
            // Unnamed controls are not looked up, but their children still are.
            if (aControl.Name.Trim() != "")
            {
                try
                {
                    // Uses a relative child step, so it matches only elements directly under the
                    // form element, which is the flat layout RecurSive_Save produces.
                    System.Xml.XmlNode objnode = aNode.SelectSingleNode(aControl.Name);
                    if (objnode != null)
                    {
                        aControl.Text = objnode.InnerText;
                        // The first attribute is taken as the tooltip. For an element saved
                        // without one, this line throws and the empty catch swallows it, so the
                        // text set just above is kept and the Tag stays unchanged.
                        aControl.Tag = objnode.Attributes[0].Value;
                        MyToolTip.SetToolTip(aControl, aControl.Tag.ToString());
                        MyToolTip.ShowAlways = true;
                    }
                }
                catch
                {
                }
            }
            bool HasChildren = aControl.HasChildren;
            if (HasChildren)
            {
                tmpi = 0;
                while (tmpi < aControl.Controls.Count)
                {
                    // Index 2 and index 1 each choose a 10.5 pt font, and any other index leaves
                    // fonts as they are. The font is set on each child before that child's own
                    // subtree is visited.
                    if (FrmMain.Cur_LanguageIndex == 2)
                    {
                        aControl.Controls[tmpi].Font = new System.Drawing.Font("宋体", 10.5f);
                    }
                    if (FrmMain.Cur_LanguageIndex == 1)
                    {
                        aControl.Controls[tmpi].Font = new System.Drawing.Font("Arial", 10.5f);
                    }
                    Xml_Process.find_Controls(aNode, aControl.Controls[tmpi]);
                    tmpi++;
                }
            }
        }
        /// <summary>
        /// Same walk as the overload above, but tooltips go to the caller's ToolTip, so each form
        /// can keep its own.
        /// </summary>
        public static void find_Controls(System.Xml.XmlNode aNode, System.Windows.Forms.Control aControl,System.Windows.Forms.ToolTip FormToolTip)
        {
            int tmpi = 0;
            if (aControl.Name.Trim() != "")
            {
                try
                {
                    System.Xml.XmlNode objnode = aNode.SelectSingleNode(aControl.Name);
                    if (objnode != null)
                    {
                        aControl.Text = objnode.InnerText;
                        aControl.Tag = objnode.Attributes[0].Value;
                        FormToolTip.SetToolTip(aControl, aControl.Tag.ToString());                        
                    }
                }
                catch
                {
                }
            }
            bool HasChildren = aControl.HasChildren;
            if (HasChildren)
            {
                tmpi = 0;
                while (tmpi < aControl.Controls.Count)
                {
                    if (FrmMain.Cur_LanguageIndex == 2)
                    {
                        aControl.Controls[tmpi].Font = new System.Drawing.Font("宋体", 10.5f);
                    }
                    if(FrmMain.Cur_LanguageIndex == 1)
                    {
                        aControl.Controls[tmpi].Font = new System.Drawing.Font("Arial", 10.5f);
                    }
                    Xml_Process.find_Controls(aNode, aControl.Controls[tmpi],FormToolTip);
                    tmpi++;
                }
            }
        }
        /// <summary>
        /// Applies saved text and tooltip to a menu item, then to its ToolStripMenuItem drop-down
        /// descendants, looking each one up as a direct child of aNode.
        /// </summary>
        public static void find_MenuItem(System.Xml.XmlNode aNode, System.Windows.Forms.ToolStripMenuItem aMenuItem)
        {
            int i = 0;
            if (aMenuItem.Name.Trim() != "")
            {
                try
                {
                    System.Xml.XmlNode objnode = aNode.SelectSingleNode(aMenuItem.Name);
                    if (objnode != null)
                    {
                        aMenuItem.Text = objnode.InnerText;
                        // As in find_Controls, an element without attributes throws here, and the
                        // catch keeps the text already applied.
                        aMenuItem.ToolTipText = objnode.Attributes[0].Value;
                    }
                }
                catch
                {
                }
            }
            bool HasDropDownItems = aMenuItem.HasDropDownItems;
            if (HasDropDownItems)
            {
                i = 0;
                while (i < aMenuItem.DropDownItems.Count)
                {
                    if (aMenuItem.DropDownItems[i].GetType().ToString() == "System.Windows.Forms.ToolStripMenuItem")
                    {
                        Xml_Process.find_MenuItem(aNode, (System.Windows.Forms.ToolStripMenuItem)aMenuItem.DropDownItems[i]);
                    }
                    i++;
                }
            }
        }
        /// <summary>
        /// 读取文本值
        /// </summary>
        /// <param name="Str_FormText"></param>
        /// <param name="aForm"></param>
        /// <param name="AryList_Prompt"></param>
        /// <param name="aMenuStrip"></param>
        public static void ReadComponentFromXml(out string Str_FormText, System.Windows.Forms.Form aForm, System.Collections.ArrayList AryList_Prompt, System.Windows.Forms.MenuStrip aMenuStrip)
        {
            // Restores the form position before anything else, and this happens even when the
            // language file has no section for the form.
            FrmMain.GetFormPosition(aForm);
            Str_FormText = "";
            int tmpi = 0;
            System.Xml.XmlDocument objXmlDoc = new System.Xml.XmlDocument();
            Xml_Process  xml_process = new Xml_Process();

            // The language file is reloaded from disk on every call, so the method sees edits
            // saved by another form.
            objXmlDoc.Load(FrmMain.s_LanguageFile);

            System.Xml.XmlElement objRoot = objXmlDoc.DocumentElement;

            // Both lookups return the same first element with the form's name anywhere in the
            // file. When there is none, nothing below runs: Str_FormText stays "", and
            // AryList_Prompt keeps its old contents.
            System.Xml.XmlNode objnode = objRoot.SelectSingleNode("//" + aForm.Name);
            System.Xml.XmlElement objelement = (System.Xml.XmlElement)objRoot.SelectSingleNode("//" + aForm.Name);
            if (objelement != null)
            {
                // A missing Text attribute gives an empty string, which clears the form caption.
                aForm.Text = objelement.GetAttribute("Text");
                Str_FormText = aForm.Text;
                if (FrmMain.Cur_LanguageIndex == 2)
                {
                    aForm.Font = new System.Drawing.Font("宋体", 10.5f);
                }
                if (FrmMain.Cur_LanguageIndex == 1)
                {
                    aForm.Font = new System.Drawing.Font("Arial", 10.5f);
                }
                // Controls and menus are relabelled only when FrmMain.B_ReadLanguage is set, but
                // the caption, font and prompts are loaded in any case.
                if (FrmMain.B_ReadLanguage)
                {
                    tmpi = 0;
                    while (tmpi < aForm.Controls.Count)
                    {
                        {
                            Xml_Process.find_Controls(objnode, aForm.Controls[tmpi]);
                            if (FrmMain.Cur_LanguageIndex == 2)
                            {
                                aForm.Font = new System.Drawing.Font("宋体", 10.5f);
                            }
                            if (FrmMain.Cur_LanguageIndex == 1)
                            {
                                aForm.Font = new System.Drawing.Font("Arial", 10.5f);
                            }
                        }
                        tmpi++;
                    }
                    if (aMenuStrip != null)
                    {
                        tmpi = 0;
                        
                        while (tmpi < aMenuStrip.Items.Count)
                        {
                            if (FrmMain.Cur_LanguageIndex == 2)
                            {
                                aMenuStrip.Items[tmpi].Font = new System.Drawing.Font("宋体", 10.5f);
                            }
                            if (FrmMain.Cur_LanguageIndex == 1)
                            {
                                aMenuStrip.Items[tmpi].Font = new System.Drawing.Font("Arial", 10.5f);
                            }
                            // Each top-level menu entry is cast to ToolStripMenuItem, so the menu
                            // strip must contain only that item type, or the cast throws and
                            // nothing catches it.
                            Xml_Process.find_MenuItem(objnode, (System.Windows.Forms.ToolStripMenuItem)aMenuStrip.Items[tmpi]);
                            tmpi++;
                        }
                    }
                }
                // The path is relative to the document root, so the form element must be a direct
                // child of the root. A form with no promptinfo element gets no prompts.
                System.Xml.XmlNodeList objnodeslist = objRoot.SelectNodes(aForm.Name + "//promptinfo/node()");
                AryList_Prompt.Clear();
                tmpi = 0;
                while (tmpi < objnodeslist.Count)
                {
                    // Prompts are added in document order, so item1, item2 and so on become
                    // indices 0, 1 and onward, matching how SaveComponentToXml writes them.
                    AryList_Prompt.Add(objnodeslist[tmpi].InnerText);
                    tmpi++;
                }
            }
        }
        /// <summary>
        /// 读取文本值
        /// </summary>
        /// <param name="Str_FormText"></param>
        /// <param name="aForm"></param>
        /// <param name="AryList_Prompt"></param>
        /// <param name="aMenuStrip"></param>
        /// <param name="FormToolTip"></param>
        public static void ReadComponentFromXml(out string Str_FormText, System.Windows.Forms.Form aForm, System.Collections.ArrayList AryList_Prompt, System.Windows.Forms.MenuStrip aMenuStrip,System.Windows.Forms.ToolTip FormToolTip)
        {
            // Differs from the overload above by routing tooltips to FormToolTip, setting its
            // timings, and setting fonts on top-level controls rather than repeatedly on the form;
            // menu item fonts are not changed here.
            FrmMain.GetFormPosition(aForm);
            Str_FormText = "";
            int tmpi = 0;
            System.Xml.XmlDocument objXmlDoc = new System.Xml.XmlDocument();
            Xml_Process xml_process = new Xml_Process();
            objXmlDoc.Load(FrmMain.s_LanguageFile);

            System.Xml.XmlElement objRoot = objXmlDoc.DocumentElement;

            System.Xml.XmlNode objnode = objRoot.SelectSingleNode("//" + aForm.Name);
            System.Xml.XmlElement objelement = (System.Xml.XmlElement)objRoot.SelectSingleNode("//" + aForm.Name);
            if (objelement != null)
            {
                aForm.Text = objelement.GetAttribute("Text");
                Str_FormText = aForm.Text;
                if (FrmMain.Cur_LanguageIndex == 2)
                {
                    aForm.Font = new System.Drawing.Font("宋体", 10.5f);
                }
                if (FrmMain.Cur_LanguageIndex == 1)
                {
                    aForm.Font = new System.Drawing.Font("Arial", 10.5f);
                }
                if (FrmMain.B_ReadLanguage)
                {
                    // Delays are in milliseconds: a tooltip appears after 1 s, stays 3 s, and
                    // reappears after 0.5 s when moving between controls.
                    FormToolTip.AutoPopDelay = 3000;
                    FormToolTip.InitialDelay = 1000;
                    FormToolTip.ReshowDelay = 500;
                    FormToolTip.ShowAlways = true;
                    tmpi = 0;
                    while (tmpi < aForm.Controls.Count)
                    {
                        if (FrmMain.Cur_LanguageIndex == 2)
                        {
                            aForm.Controls[tmpi].Font = new System.Drawing.Font("宋体", 10.5f);
                        }
                        if (FrmMain.Cur_LanguageIndex == 1)
                        {
                            aForm.Controls[tmpi].Font = new System.Drawing.Font("Arial", 10.5f);
                        }
                        Xml_Process.find_Controls(objnode, aForm.Controls[tmpi], FormToolTip);
                        tmpi++;
                    }
                    if (aMenuStrip != null)
                    {
                        tmpi = 0;
                        while (tmpi < aMenuStrip.Items.Count)
                        {
                            Xml_Process.find_MenuItem(objnode, (System.Windows.Forms.ToolStripMenuItem)aMenuStrip.Items[tmpi]);
                            tmpi++;
                        }
                    }
                }
                // Same rule as the other overload: the form element must be a direct child of the
                // root for its prompts to be found.
                System.Xml.XmlNodeList objnodeslist = objRoot.SelectNodes(aForm.Name + "//promptinfo/node()");
                AryList_Prompt.Clear();
                tmpi = 0;
                while (tmpi < objnodeslist.Count)
                {
                    AryList_Prompt.Add(objnodeslist[tmpi].InnerText);
                    tmpi++;
                }
            }
        }
        /// <summary>
        /// 保存文本
        /// </summary>
        /// <param name="Str_FormText"></param>
        /// <param name="aForm"></param>
        /// <param name="AryList_Prompt"></param>
        /// <param name="aMenuStrip"></param>
        public static void SaveComponentToXml(string Str_FormText, System.Windows.Forms.Form aForm, System.Collections.ArrayList AryList_Prompt, System.Windows.Forms.MenuStrip aMenuStrip)
        {
            FrmMain.SaveFormPosition(aForm);
            if (FrmMain.B_SaveLanguage)
            {
                int tmpi = 0;
                System.Xml.XmlDocument objXmlDoc = new System.Xml.XmlDocument();
                System.Xml.XmlNode objnode;
                System.Xml.XmlElement objelement;
                Xml_Process xml_Process = new Xml_Process();
                objXmlDoc.Load(FrmMain.s_LanguageFile);
                objelement = objXmlDoc.DocumentElement;
                objnode = objelement.SelectSingleNode("//" + aForm.Name);
                if (objnode != null)
                {
                    // The old section is found anywhere but removed as a child of the root, so it
                    // must be a direct child of the root or RemoveChild throws.
                    objelement.RemoveChild(objnode);
                }
                // The new section is appended at the end of the root, and Str_FormText is stored
                // in the Text attribute that ReadComponentFromXml reads back.
                objelement = xml_Process.XMLAddNodeName(objXmlDoc, objelement, aForm.Name);
                objelement.SetAttribute("Text",Str_FormText);
                tmpi = 0;
                while (tmpi < aForm.Controls.Count)
                {
                    {
                        Xml_Process.RecurSive_Save(objXmlDoc, objelement, aForm.Controls[tmpi]);
                    }
                    tmpi++;
                }
                if (aMenuStrip != null)
                {
                    tmpi = 0;
                    while (tmpi < aMenuStrip.Items.Count)
                    {
                        Xml_Process.RecurSive_SaveMenu(objXmlDoc, objelement, (System.Windows.Forms.ToolStripMenuItem)aMenuStrip.Items[tmpi]);
                        tmpi++;
                    }
                }
                // Prompts are numbered from 1. For two prompts "A" and "B", this writes item1 with
                // text A and item2 with text B under promptinfo.
                objelement = xml_Process.XMLAddNodeName(objXmlDoc, objelement, "promptinfo");
                tmpi = 0;
                while (tmpi < AryList_Prompt.Count)
                {
                    xml_Process.XMLAddChild(objXmlDoc, objelement, "item" + System.Convert.ToString(tmpi + 1), System.Convert.ToString(AryList_Prompt[tmpi]), "");
                    tmpi++;
                }
                // Writes the whole document back over the language file.
                objXmlDoc.Save(FrmMain.s_LanguageFile);
            }
        }
        #endregion

        #region "通讯文件的公共方法"
        /// <summary>    
        /// 保存文本到XML     
        /// </summary>
        /// <param name="Str_FormText"></param>
        /// <param name="aForm"></param>
        /// <param name="AryList_Prompt"></param>
        /// <param name="aMenuStrip">    
        /// </param>
        public static void SaveSerialToXml(string Str_FormText, System.Windows.Forms.Form aForm, System.Collections.ArrayList AryList_Prompt, System.Windows.Forms.MenuStrip aMenuStrip)
        {
            FrmMain.SaveFormPosition(aForm);
            if (FrmMain.B_SaveLanguage)
            {
                int tmpi = 0;
                System.Xml.XmlDocument objXmlDoc = new System.Xml.XmlDocument();
                System.Xml.XmlNode objnode;
                System.Xml.XmlElement objelement;
                Xml_Process xml_Process = new Xml_Process();
                objXmlDoc.Load(FrmMain.s_LanguageFile);
                objelement = objXmlDoc.DocumentElement;
                objnode = objelement.SelectSingleNode("//" + aForm.Name + "/promptinfo");
                if (objnode != null)
                {
                    // RemoveAll clears both the old items and any attributes of promptinfo before
                    // the list is rewritten.
                    objnode.RemoveAll();
                }
                else
                {
                    // A form section with no promptinfo yet gets one.
                    objnode = xml_Process.XMLAddNodeName(objXmlDoc, (System.Xml.XmlElement)objelement.SelectSingleNode("//" + aForm.Name), "promptinfo");
                }
                // objnode is always an element here, either the found promptinfo or the one just
                // created, so the cast holds.
                objelement = (System.Xml.XmlElement)objnode;
                tmpi = 0;
                while (tmpi < AryList_Prompt.Count)
                {
                    xml_Process.XMLAddChild(objXmlDoc, objelement,"item"+ System.Convert.ToString(tmpi + 1),System.Convert.ToString(AryList_Prompt[tmpi]), "");
                    tmpi++;
                }
                objXmlDoc.Save(FrmMain.s_LanguageFile);
            }
        }
        #endregion       
        #region "创建请求报文"
        /// <summary>
        /// The overload used by the message builders; it has no empty-name check, and calls with
        /// four arguments resolve to it rather than to the public one.
        /// </summary>
        private System.Xml.XmlElement XMLAddChild(System.Xml.XmlDocument aXmlDoc, System.Xml.XmlElement aParentNode, string aNodeName, string aNodeValue)
        {
            System.Xml.XmlElement objchild = aXmlDoc.CreateElement(aNodeName);
            objchild.InnerText = aNodeValue;
            aParentNode.AppendChild(objchild);
            return objchild;
        }
        /// <summary>
        /// Clears aXMLdoc first, so one document can be reused for several messages. It then adds
        /// the declaration, the root, and a systemtype and messagetype pair as the root's first two
        /// children.
        /// </summary>
        private void Create_Template(System.Xml.XmlDocument aXMLdoc, string aRootName,string aMessageType)
        {
            aXMLdoc.RemoveAll();
            //创建根元素
            System.Xml.XmlElement objRoot = aXMLdoc.CreateElement(aRootName);
            objRoot.SetAttribute("System", "PRINELIX");
            objRoot.SetAttribute("Ver", "1.0");
            aXMLdoc.AppendChild(objRoot);
            //创建Declaration
            System.Xml.XmlDeclaration objDeclaration = aXMLdoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            aXMLdoc.InsertBefore(objDeclaration, objRoot);


            XMLAddChild(aXMLdoc, objRoot, Xml_Process.Const_SystemType, "LEDPANEL");
            XMLAddChild(aXMLdoc, objRoot,Xml_Process.Const_MessageType, aMessageType);
        }
        /// <summary>
        /// Builds a REQUEST message whose third root child is request, holding the requesttype.
        /// This gives the root exactly the three children Parse_MsgType requires.
        /// </summary>
        public void Create_R_Message(System.Xml.XmlDocument aXMLdoc,string RequestType)
        {
            //创建消息,所有的报文根节点统一固定为 message ，其中sysetemtype统一为LEDPanel,messagetype统一为REQUEST,requesttype与界面上的Tag属性一一对应即可。
            Create_Template(aXMLdoc, Xml_Process.Const_MessageRoot, "REQUEST");//创建报文模版
            // The relative name is evaluated from the document node, so it returns the message
            // root just created by the template.
            System.Xml.XmlElement objRoot = (System.Xml.XmlElement)aXMLdoc.SelectSingleNode(Xml_Process.Const_MessageRoot);
            objRoot = XMLAddNodeName(aXMLdoc, objRoot, "request");
            XMLAddChild(aXMLdoc, objRoot, Xml_Process.Const_RequestType, RequestType);
        }

        /// <summary>
        /// Builds a FEEDBACK message with one value element per array entry under content. An empty
        /// array leaves content empty.
        /// </summary>
        public void Create_R_FeedBack(System.Xml.XmlDocument aXMLdoc, string RequestType,string [] Content)
        {
            Create_Template(aXMLdoc, Xml_Process.Const_MessageRoot, "FEEDBACK");//创建报文模版
            System.Xml.XmlElement objRoot = (System.Xml.XmlElement)aXMLdoc.SelectSingleNode(Xml_Process.Const_MessageRoot);
            objRoot = XMLAddNodeName(aXMLdoc, objRoot, "feedback");
            XMLAddChild(aXMLdoc, objRoot, Xml_Process.Const_RequestType, RequestType);
            objRoot = XMLAddNodeName(aXMLdoc, objRoot, "content");
            if (Content.Length > 0)
            {
                for (int i = 0; i < Content.Length; i++)
                {
                    XMLAddChild(aXMLdoc, objRoot, "value", Content[i]);
                }
            }
        }
        /// <summary>
        /// Single-value form of the feedback above: content holds exactly one value element.
        /// </summary>
        public void Create_R_FeedBack(System.Xml.XmlDocument aXMLdoc, string RequestType, string Content)
        {
            Create_Template(aXMLdoc, Xml_Process.Const_MessageRoot, "FEEDBACK");//创建报文模版
            System.Xml.XmlElement objRoot = (System.Xml.XmlElement)aXMLdoc.SelectSingleNode(Xml_Process.Const_MessageRoot);
            objRoot = XMLAddNodeName(aXMLdoc, objRoot, "feedback");
            XMLAddChild(aXMLdoc, objRoot, Xml_Process.Const_RequestType, RequestType);
            objRoot = XMLAddNodeName(aXMLdoc, objRoot, "content");
            XMLAddChild(aXMLdoc, objRoot, "value", Content);
        }
        /// <summary>
        /// Builds a FEEDBACK reply to a control message; result is SUCCESS or FAIL according to
        /// C_Result, followed by desc, with no content element.
        /// </summary>
        public void Create_C_FeedBack(System.Xml.XmlDocument aXMLdoc, string ControlType, bool C_Result, string Str_Desc)
        {
            Create_Template(aXMLdoc, Xml_Process.Const_MessageRoot, "FEEDBACK");//创建报文模版
            System.Xml.XmlElement objRoot = (System.Xml.XmlElement)aXMLdoc.SelectSingleNode(Xml_Process.Const_MessageRoot);
            objRoot = XMLAddNodeName(aXMLdoc, objRoot, "feedback");
            XMLAddChild(aXMLdoc, objRoot, Xml_Process.Const_ControlType, ControlType);
            if (C_Result)
            {
                XMLAddChild(aXMLdoc, objRoot, "result", "SUCCESS");
            }
            else
            {
                XMLAddChild(aXMLdoc, objRoot, "result", "FAIL");                
            }
            XMLAddChild(aXMLdoc, objRoot, "desc", Str_Desc);

        }
        /// <summary>
        /// Builds a CONTROL message with ValueCnt placeholder values of "0"; a count of zero or
        /// less leaves content empty.
        /// </summary>
        public void Create_C_Message(System.Xml.XmlDocument aXMLdoc, string ControltType, int ValueCnt)
        {
            Create_Template(aXMLdoc, Xml_Process.Const_MessageRoot, "CONTROL");//创建报文模版
            System.Xml.XmlElement objRoot = (System.Xml.XmlElement)aXMLdoc.SelectSingleNode(Xml_Process.Const_MessageRoot);
            objRoot = XMLAddNodeName(aXMLdoc, objRoot, "control");
            XMLAddChild(aXMLdoc, objRoot, Xml_Process.Const_ControlType, ControltType);
            objRoot = XMLAddNodeName(aXMLdoc, objRoot, "content");
            for (int i = 0; i < ValueCnt; i++)
            {
                XMLAddChild(aXMLdoc, objRoot, "value","0");
            }
        }
        /// <summary>
        /// 通用的构造控制指令的函数,values为一个全部的VALUE值，比如 192.168.0.101,255.255.255.0,192.168.0.1,DHCP,FALSE 类似这样
        /// </summary>
        /// <param name="aXMLdoc"></param>
        /// <param name="ControltType"></param>
        /// <param name="values"></param>
        public void Create_C_Message(System.Xml.XmlDocument aXMLdoc,string ControltType, string values)
        {
            // Puts the whole comma-separated string into a single value element; it is not split
            // here.
            Create_Template(aXMLdoc, Xml_Process.Const_MessageRoot, "CONTROL");//创建报文模版
            System.Xml.XmlElement objRoot = (System.Xml.XmlElement)aXMLdoc.SelectSingleNode(Xml_Process.Const_MessageRoot);
            objRoot = XMLAddNodeName(aXMLdoc, objRoot, "control");
            XMLAddChild(aXMLdoc, objRoot, Xml_Process.Const_ControlType, ControltType);
            objRoot = XMLAddNodeName(aXMLdoc, objRoot, "content");
            XMLAddChild(aXMLdoc, objRoot, "value", values);

        }
        #endregion

        #region "解析请求报文"
        /// <summary>
        /// Classifies a message text into an R_ or C_ code. For example, messagetype REQUEST with
        /// requesttype INTENSITY returns R_INTENSITY. A FEEDBACK message, an unknown type, or any
        /// parse error returns ERROR_MESSAGE.
        /// </summary>
        public string Parse_MsgType(string XmlString)
        {
            try
            {
                System.Xml.XmlDocument aXmlDoc = new System.Xml.XmlDocument();
                // With no resolver, external resources such as DTDs referenced by the text are not
                // fetched during LoadXml.
                aXmlDoc.XmlResolver = null;
                System.Xml.XmlNodeList objRootNodelist;
                aXmlDoc.LoadXml(XmlString);
                // When the root is not named message, this returns null, and reading ChildNodes
                // throws into the catch, which yields ERROR_MESSAGE.
                objRootNodelist = aXmlDoc.SelectSingleNode(Xml_Process.Const_MessageRoot).ChildNodes;
                // Exactly three root children are required: systemtype, messagetype, and one
                // request or control element, as the builders produce. Whitespace text nodes also
                // count when they are kept by the loader.
                if ((this.FindXmlNodeText(aXmlDoc, Xml_Process.Const_SystemType) != "LEDPANEL") || (objRootNodelist.Count != 3))
                {
                    return Xml_Process.ERROR_MESSAGE;
                }
                else
                {
                    string Mes_Type = "";
                    Mes_Type = this.FindXmlNodeText(aXmlDoc, Xml_Process.Const_MessageType);
                    if (Mes_Type == "REQUEST")
                    {
                        string msgtype = "";
                        // The lookup uses "//", so a requesttype element anywhere in the message
                        // is accepted, not only under request.
                        msgtype = this.FindXmlNodeText(aXmlDoc, Xml_Process.Const_RequestType);
                        if (msgtype == "INPUT")
                        {
                            return Csn_R_Input;
                        }
                        if (msgtype == "INTENSITY")
                        {
                            return Csn_R_Intensity;
                        }
                        if (msgtype == "BLACK")
                        {
                            return Csn_R_Black;
                        }
                        if (msgtype == "LOCK")
                        {
                            return Csn_R_Lock;
                        }
                        if (msgtype == "DEVICE")
                        {
                            return Csn_R_Device;
                        }
                        if (msgtype == "VIDEOPARA")
                        {
                            return Csn_R_VideoPara;
                        }
                        if (msgtype == "TEMPERATURE")
                        {
                            return Csn_R_Temperature;
                        }

                        return Xml_Process.ERROR_MESSAGE;
                    }
                    else if (Mes_Type == "CONTROL")
                    {
                        string Controltype = "";
                        Controltype = this.FindXmlNodeText(aXmlDoc,Xml_Process.Const_ControlType);
                        if (Controltype == "INPUT")
                        {
                            return Csn_C_Input;
                        }
                        if (Controltype == "VIDEOPARA")
                        {
                            return Csn_C_VideoPara;
                        }
                        if (Controltype == "INTENSITY")
                        {
                            return Csn_C_Intensity;
                        }
                        if (Controltype == "BLACK")
                        {
                            return Csn_C_Black;
                        }
                        if (Controltype == "LOCK")
                        {
                            return Csn_C_Lock;
                        }
                        if (Controltype == "DEVICE")
                        {
                            return Csn_C_Device;
                        }
                        return Xml_Process.ERROR_MESSAGE;
                    }
                    else
                    {
                        return Xml_Process.ERROR_MESSAGE;
                    }
                }

            }
            catch
            {
                return Xml_Process.ERROR_MESSAGE;
            }
        }

        /// <summary>
        /// Returns the text of every value element anywhere in the message, in document order. When
        /// the text fails to load or its root is not message, it returns an empty array instead.
        /// </summary>
        public string[] Parse_Control_Content(string XmlString)
        {
            try
            {
                System.Xml.XmlDocument aXmlDoc = new System.Xml.XmlDocument();
                aXmlDoc.XmlResolver = null;
                System.Xml.XmlNodeList objRootNodelist;
                aXmlDoc.LoadXml(XmlString);
                // Its result is overwritten on the next line; it serves only to throw into the
                // catch when the root is not named message.
                objRootNodelist = aXmlDoc.SelectSingleNode(Xml_Process.Const_MessageRoot).ChildNodes;
                objRootNodelist = aXmlDoc.SelectNodes("//value");
                string[] ary = new string[objRootNodelist.Count];
                for (int i = 0; i < ary.Length; i++)
                {
                    ary[i] = objRootNodelist[i].InnerText;
                }
                return ary;
            }
            catch
            {
             return new string[0];
            }
        }


        #endregion

        #endregion
        public Xml_Process()
        {
        }

        /// <summary>
        /// Shared by every form relabelled through the two-argument find_Controls, so tooltips set
        /// by one form stay registered on this single instance.
        /// </summary>
        private static System.Windows.Forms.ToolTip MyToolTip = new System.Windows.Forms.ToolTip();
    }
}
