/*
 * Parses a command line of the form -key value into a dictionary that maps lowercased keys to
 * values. The text is split on every space-dash pair; the first word of each piece becomes the key
 * and the remaining words become the value. A key with no words gets the string True, and a
 * repeated key turns its entry into an ArrayList of all its values in order. Each parse replaces
 * the stored map, which the indexer and GetValueAsString then read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using RALNOZA;

namespace RALNOZA.Text.CommandLineParser
{
    /// <summary>
    /// 格式如"-IP 127.0.0.1 -PORT 8080"，用于解析命令行
    /// </summary>
    public class CommandLineParser
	{
        /// <summary>
        /// 创建一个Dictionary容器，用于存放解析的命令行
        /// </summary>
        private Dictionary<string, object> commandMap = null;

        /// <summary>
        /// 解析命令行指令
        /// </summary>
        /// <param name="commandLine">要处理的命令行指令,若它的首字母不是空格，那么将自动添加一个空格</param>
        /// <returns>返回Dictionary容器</returns>
		public Dictionary<string, object> ParseCommandLineArgument(string commandLine)
		{
            try
            {
                // The added leading space lets the first -key match the space-dash separator.
                if (!commandLine.StartsWith(" "))
                {
                    commandLine = " " + commandLine;
                }
                string[] completeArg = { " -" };
                char[] argSeparator = { ' ' };
                commandMap = new Dictionary<string, object>();
                string[] strArgs = commandLine.Split(completeArg, StringSplitOptions.None);
                for (int i = 1; i < strArgs.Length; i++)
                {
                    string[] args = strArgs[i].Split(argSeparator, StringSplitOptions.None);
                    string key = "";
                    string value = "";
                    for (int j = 0; j < args.Length; j++)
                    {
                        if (j == 0)
                        {
                            key = args[j].Trim().ToLower();
                        }
                        else
                        {
                            // Empty words from repeated spaces add no separator, so "a  b" becomes
                            // "a b".
                            if (value.Length > 0 && args[j].Trim().Length > 0)
                                value += " ";
                            value += args[j].Trim();
                        }
                    }
                    if (value.Length <= 0)
                    {
                        value = "True";
                    }
                    // With -v 1 -v 2, the entry changes from the string "1" to an ArrayList
                    // holding "1" and "2".
                    if (commandMap.ContainsKey(key))
                    {
                        ArrayList valueList;
                        if (commandMap[key] is string)
                        {
                            valueList = new ArrayList();
                            valueList.Add(commandMap[key]);
                        }
                        else
                        {
                            valueList = (ArrayList)commandMap[key];
                        }
                        valueList.Add(value);
                        commandMap.Remove(key);
                        commandMap.Add(key, valueList);
                    }
                    else
                    {
                        commandMap.Add(key, value);
                    }
                }
                return commandMap;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Parser.Parser.ParseCommandLineArgument(string) causing exception");
                throw ex;//把异常交给程序处理，交给上层处理
            }
		}

        /// <summary>
        /// 接收字符串数组格式的命令行，该方法将自动将string数组转为string，并交给ParseCommandLineArgument处理
        /// </summary>
        /// <param name="command">命令行指令</param>
        /// <returns>返回Dictionary容器</returns>
        public Dictionary<string, object> ParseCommandLineArgument(string[] command)
        {
            try
            {
                // Elements are joined with spaces and reparsed, so an element that contains a
                // space is split again.
                string commandLine = StringUtils.ConvertTostring(command);
                return ParseCommandLineArgument(commandLine);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Parser.Parser.ParseCommandLineArgument(string []) causing exception");
                throw ex;//把异常交给程序处理，交给上层处理
            }
        }

        /// <summary>
        /// 通过指定的key获取相应的value值
        /// </summary>
        /// <param name="param">想要获取的key值</param>
        /// <returns>返回一个object实例</returns>
		public object this[string param]
		{
			get
			{
				if (commandMap != null)
				{
					// Keys are stored lowercased, so lookups must use lowercase; an unknown key
					// throws KeyNotFoundException, and null is returned only before any parse.
					return commandMap[param];
				}
				else
				{
					return null;
				}
			}
		}

        /// <summary>
        ///  通过指定的key获取相应的value值
        /// </summary>
        /// <param name="keyword">string 要得到的key</param>
        /// <returns>获得的string value</returns>
		public string GetValueAsString(string keyword)
		{
			string resultvalue = "";
			// Returns an empty string for a missing key or for a key with several values;
			// commandMap must already be set by a parse.
			if (commandMap.ContainsKey(keyword) && commandMap[keyword] is string)
			{
				resultvalue = Convert.ToString(commandMap[keyword]);
			}
			return resultvalue;
		}
	}
}
