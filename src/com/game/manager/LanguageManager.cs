using System.Collections.Generic;

namespace com.game.manager
{
    /// <summary>
    /// 语言管理：保存语言文件的文字，按 key 取出
    /// </summary>
    public class LanguageManager
    {
        private static Dictionary<string, string> words = new Dictionary<string, string>();

        public static void SetUp(string text)
        {
            words = XMLParser.Parse(text);
        }

        /// <summary>
        /// A key that the language file lacks gives the key itself.
        /// </summary>
        public static string GetWord(string key)
        {
            string word;
            return words.TryGetValue(key, out word) ? word : key;
        }
    }
}
