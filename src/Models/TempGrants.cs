/*
 * Pairs a Pid with an IdSel value, with no table mapping or other members.
 */
namespace ipra.Models
{
    public class TempGrants
    {
        public int Pid { get; set; }
        public int IdSel { get; set; }
    }
}
