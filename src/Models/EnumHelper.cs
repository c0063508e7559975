using System;
using System.Reflection;

namespace ipra.Models
{
    /// <summary>
    /// Помошник для работы с Enum.
    /// Получение данных из аттрибутов Enum
    /// </summary>
    public class EnumHelper
    {
        /// <summary>
        /// Возвращает "Описание" для типа Enum
        /// </summary>
        /// <param name="enum"></param>
        /// <returns></returns>
        public static string GetDescription(Enum @enum)
        {
            if (@enum == null)
                return null;

            string description = @enum.ToString();

            try
            {
                FieldInfo fieldInfo = @enum.GetType().GetField(@enum.ToString());

                System.ComponentModel.DescriptionAttribute[] attributes = (System.ComponentModel.DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

                if (attributes != null && attributes.Length > 0)
                    description = attributes[0].Description;
            }
            catch { }
            return description;
        }
    }
}
