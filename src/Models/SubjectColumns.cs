/*
 * Turns a space-separated list of "Property[|kind]" entries into "Property|Title[|kind]" strings.
 * The title comes from the property's Display name, or from the property name when no name is set.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace ipra.Models
{
    /// <summary>
    /// Поля раздела отчета субъекта для SubjectSection.Fields: "Свойство[|вид] ..." -> "Свойство|Наименование графы (Display)[|вид]"
    /// </summary>
    public static class SubjectColumns
    {
        public static string[] Of<T>(string props) =>
            props.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Select(p =>
            {
                var f = p.Split('|');
                string title = typeof(T).GetProperty(f[0]).GetCustomAttribute<DisplayAttribute>()?.Name ?? f[0];
                // Any "|" in the title becomes "/" so the result splits into at most three parts;
                // "Total|n" with Display name "All" gives "Total|All|n".
                return f[0] + "|" + title.Replace("|", "/") + (f.Length > 1 ? "|" + f[1] : "");
            }).ToArray();
    }
}
