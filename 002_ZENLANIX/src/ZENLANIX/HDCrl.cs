/*
 * Maps command names to public static methods of plug-in classes and invokes them. The constructor
 * loads each plug-in assembly and keeps its Cmd class. Execute looks a command up in m_MIL; on a
 * miss it asks GetMethodInfo to search the classes and cache the match. It then calls the method
 * with the command's parameters and returns its result list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;
using System.IO;

namespace ZENLANIX
{
    public class HDCrl
    {
        /// <summary>
        /// Caches resolved methods, keyed by the command name exactly as given.
        /// </summary>
        SortedList<string, MethodInfo> m_MIL = new SortedList<string, MethodInfo>();
        List<Type> m_Type = new List<Type>();

        /// <summary>
        /// 加载DLL并获取方法
        /// </summary>
        /// <param name="hdTypePath"></param>
        public HDCrl(string[] hdTypePath)
        {
            // Each plug-in must expose a class named after its file plus ".Cmd"; a file without it
            // is skipped, so the commands of the other plug-ins are still found.
            for (int i = 0; i < hdTypePath.Length; i++)
            {
                Assembly CallAssembly = Assembly.LoadFile(hdTypePath[i]);
                string clsName = Path.GetFileNameWithoutExtension(hdTypePath[i]) + ".Cmd";
                Type type = CallAssembly.GetType(clsName);
                if (null != type)
                {
                    m_Type.Add(type);
                }
            }
            
        }

        /// <summary>
        /// 获取方法
        /// </summary>
        /// <param name="cmd"></param>
        public  bool GetMethodInfo(string cmd)
        {
            bool ret = false;
            // Lowercasing makes no difference to the match, since the lookup ignores case; the
            // cache key keeps the original name.
            string key = cmd.ToLower();
            try
            {
                for (int i = 0; i < m_Type.Count; i++)
                {
                    MethodInfo Method = m_Type[i].GetMethod(key,
                        BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Static);

                    // The first class in load order that has the method wins.
                    if (null != Method)
                    {
                        m_MIL.Add(cmd, Method);
                        ret = true;
                        break;
                    }
                }
            }
            catch
            {
                // Reached when several overloads share the name or the key is already cached; the
                // method then reports not found.
                ret = false;
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// 执行相关方法操作
        /// </summary>
        /// <param name="cmd"></param>
        public SortedList<string, object> Execute(Cmd cmd)
        {
            bool ret = false;
            SortedList<string, object> rets = new SortedList<string, object>();
            if (false == m_MIL.ContainsKey(cmd.m_Type))
            {
                ret = GetMethodInfo(cmd.m_Type);
            }
            // A command that no class provides finds no key here and gets an empty list.
            for (int i = 0; i < m_MIL.Count; i++)
            {
                if (cmd.m_Type == m_MIL.Keys[i])
                {
                    // Default answer, replaced only by a non-null, non-empty list from the
                    // plug-in.
                    rets.Add("result", "false");
                    SortedList<string, object> invokeRets = (SortedList<string, object>)m_MIL[cmd.m_Type].Invoke(null, new object[] { cmd.m_Params });
                    if (null != invokeRets)
                    {
                        if (invokeRets.Count > 0)
                        {
                            rets = invokeRets;
                        }
                    }
                    // A plug-in list without a "result" key throws KeyNotFoundException here.
                    ret = (rets["result"].ToString() == "true") ? true : false;
                    break;
                }
            }
            return rets;
        }
    }
}
