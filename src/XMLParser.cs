/*
 * Parses the whole text as one element and builds a new dictionary on each call, so calls share no
 * state.
 */
using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// XML 解析：读出根节点下各节点的 key 属性和文字
/// </summary>
public class XMLParser
{
    public static Dictionary<string, string> Parse(string text)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        foreach (XElement element in XElement.Parse(text).Elements())
        {
            // A repeated key keeps the last element's text; an element without a key attribute
            // gives a null key, which the dictionary rejects with an exception.
            values[(string)element.Attribute("key")] = element.Value;
        }
        return values;
    }
}
