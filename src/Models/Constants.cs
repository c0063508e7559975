/*
 * Integer-backed enums that name property groups, property names, user session outcomes and a
 * nested period item type.
 */
using System;
using System.ComponentModel;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;

namespace ipra.Models
{
    #region Object constants

    public enum Props_groups : int
    {
        /// <summary>
        /// The Description attribute holds display text that can be read through reflection; this
        /// group's value starts at 1, not 0.
        /// </summary>
        [Description("Лицензия")] license = 1
    }

    public enum Props_names : int
    {
        lic_limit_use = 0,
        lic_admins = 1,
        lic_users = 2,
        lic_session_time = 3
    }

    public enum UserSession : int
    {
        Allowed = 0,
        Deny = 1,
        Max = 2,
        Error = 3
    }

    public static class EnumMtbContainer
    {
        public enum PeriodItemType : int
        {
            Main = 0 // редактируемые записи (Type = 0)
        }
    }

    #endregion
}
