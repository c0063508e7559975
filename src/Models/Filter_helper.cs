/*
 * Builds a drop-down list of the IsChild values, showing each value's Description text and using
 * its integer as the item key.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.ComponentModel;
using System.Linq;

namespace ipra.Models
{
    public class Filter_helper
    {
        public enum IsChild
        {
            [Description("Взрослый")]
            Взрослый,
            [Description("Ребенок")]
            Ребенок
        }

        public static SelectList IsForChild_SelectList(int? value)
        {
            //сделать выборку из данных
            var arr = (from IsChild s in Enum.GetValues(typeof(IsChild)) select new { Id = (int)s, Name = EnumHelper.GetDescription(s) });

            // A null selection becomes 0, which preselects Взрослый.
            if (value == null) value = 0;

            return new SelectList(arr, "Id", "Name", value);
        }

    }
}
