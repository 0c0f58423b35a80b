using System.Reflection;

namespace ModCom.Pages
{
    /// <summary>
    /// The fields of a page by name: each key is one of the page's string properties, read and
    /// written in place, so the page itself stays the one store. A key the page lacks throws.
    /// </summary>
    public class PageData
    {
        private readonly Page _page;

        public PageData(Page page)
        {
            _page = page;
        }

        public string this[string key]
        {
            get => (string)GetProperty(key).GetValue(_page);
            set => GetProperty(key).SetValue(_page, value);
        }

        private PropertyInfo GetProperty(string key)
        {
            PropertyInfo property = _page.GetType().GetProperty(key);
            if (property == null || property.PropertyType != typeof(string))
                throw new KeyNotFoundException($"На странице нет поля {key}");
            return property;
        }
    }
}
