/*
 * Defines Prop_lic_* setting types that share a Title from Prop_base: an Enabled flag, an admin
 * count, a user count and a session time in minutes, each in its own subclass.
 */
namespace ipra.Models
{
    public abstract class Prop_base
    {
        public string Title { get; set; }
    }

    public class Prop_lic_limit_use : Prop_base
    {
        public bool Enabled { get; set; }
    }

    public class Prop_lic_admins : Prop_base
    {
        public int Count_admins { get; set; }
    }

    public class Prop_lic_users : Prop_base
    {
        public int Count_users { get; set; }
    }

    public class Prop_lic_session_time : Prop_base
    {
        /// <summary>
        /// Время сессии - в минутах
        /// </summary>
        public int Session_time_min { get; set; }
    }

}
