/*
 * Looks up one user row by name and copies its id, role, role code, region, executor and oiv into
 * flat properties, all filled once in the constructor.
 */
using ipra.Models;
using System.Linq;

namespace ipra.Controllers
{
    public class UserAuthInfo
    {
        private DicUsers User { get; set; }

        public string User_name { get; set; }
        
        public int User_id { get; set; }

        public int User_role { get; set; }

        public string User_rolecode { get; set; }

        public int User_region { get; set; }

        public int? User_executor { get; set; }

        public int? User_oiv { get; set; }

        public UserAuthInfo(IpraDbContext _db, string user_name)
        {
            User_name = user_name;
            // Precondition: a user with this exact Username must exist, since the lines below read
            // from the match without a null check.
            User = _db.DicUsers.FirstOrDefault(x => x.Username == user_name);
            User_id = User.Id;
            User_region = User.Region;
            User_executor = User.Executor;
            User_role = User.Role;
            // The role code is read through the row's linked role entity.
            User_rolecode = User.RoleNavigation.Code;
            User_oiv = User.Oiv;
        }
    }
}
