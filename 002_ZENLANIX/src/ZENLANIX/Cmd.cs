/*
 * Defines a command for CmdRunner: m_Type names the plug-in method to call, and m_Params is passed
 * to that method as its one argument.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Serialization;

namespace ZENLANIX
{
    [Serializable()]
    public class Cmd
    {
        [XmlAttribute("Type")]
        public string m_Type;
                
        /// <summary>
        /// Not serialized, so a Cmd copied by WinTool.Clone comes back with empty parameters.
        /// </summary>
        [XmlIgnore]
        public StringDictionary m_Params = new StringDictionary();

        public Cmd()
        { }
        public Cmd(string cmd)
        {
            this.m_Type = cmd;
        }
        public Cmd(string cmd, StringDictionary Params)
        {
            this.m_Type = cmd;
            this.m_Params = Params;
        }
    }
}
