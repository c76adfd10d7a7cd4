using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

namespace Carrier.Base
{
    /// <summary>
    /// 解析网页中的表单字段
    /// </summary>
    public class ParseHTML
    {
        static readonly Regex regForm = new Regex(@"<form\b([^>]*)>((.|\s)*?)</form>", RegexOptions.IgnoreCase);
        static readonly Regex regField = new Regex(@"<(input)\b([^>]*)>|<(select|textarea)\b([^>]*)>((.|\s)*?)</\3>", RegexOptions.IgnoreCase);
        static readonly Regex regAttr = new Regex(@"([\w\-:]+)(\s*=\s*(""([^""]*)""|'([^']*)'|([^\s>]+)))?", RegexOptions.IgnoreCase);
        static readonly Regex regOption = new Regex(@"<option\b([^>]*)>", RegexOptions.IgnoreCase);

        /// <summary>
        /// 第一个表单的字段；页面没有form时取整个页面的字段
        /// </summary>
        public List<FormElement> GetForm(string html)
        {
            Match m = regForm.Match(html);
            return GetFields(m.Success ? m.Groups[2].Value : html);
        }

        /// <summary>
        /// name 或 id 为 formName 的表单的字段，没有该表单时返回空列表
        /// </summary>
        public List<FormElement> GetForm(string html, string formName)
        {
            foreach (Match m in regForm.Matches(html))
            {
                Dictionary<string, string> attrs = GetAttrs(m.Groups[1].Value);
                string name;
                if ((attrs.TryGetValue("name", out name) && name == formName) || (attrs.TryGetValue("id", out name) && name == formName))
                {
                    return GetFields(m.Groups[2].Value);
                }
            }
            return new List<FormElement>();
        }

        private List<FormElement> GetFields(string html)
        {
            List<FormElement> list = new List<FormElement>();
            foreach (Match m in regField.Matches(html))
            {
                bool input = m.Groups[1].Success;
                Dictionary<string, string> attrs = GetAttrs(input ? m.Groups[2].Value : m.Groups[4].Value);
                FormElement fe = new FormElement();
                fe.tag = (input ? m.Groups[1].Value : m.Groups[3].Value).ToLower();
                attrs.TryGetValue("name", out fe.name);
                attrs.TryGetValue("type", out fe.type);
                if (fe.tag == "select")
                {
                    foreach (Match o in regOption.Matches(m.Groups[5].Value))
                    {
                        Dictionary<string, string> oattrs = GetAttrs(o.Groups[1].Value);
                        if (fe.value == null || oattrs.ContainsKey("selected"))
                        {
                            oattrs.TryGetValue("value", out fe.value);
                        }
                    }
                }
                else if (fe.tag == "textarea")
                {
                    fe.value = HttpUtility.HtmlDecode(m.Groups[5].Value);
                }
                else
                {
                    attrs.TryGetValue("value", out fe.value);
                    fe.check = attrs.ContainsKey("checked") ? 1 : 0;
                }
                list.Add(fe);
            }
            return list;
        }

        private static Dictionary<string, string> GetAttrs(string text)
        {
            Dictionary<string, string> attrs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match a in regAttr.Matches(text))
            {
                string val = a.Groups[4].Success ? a.Groups[4].Value : a.Groups[5].Success ? a.Groups[5].Value : a.Groups[6].Value;
                attrs[a.Groups[1].Value] = HttpUtility.HtmlDecode(val);
            }
            return attrs;
        }
    }
}
