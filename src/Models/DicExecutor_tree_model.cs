/*
 * One node of a tree: its Id, a nullable parent Id in Pid, and a Name.
 */
namespace ipra.Models
{
    public class DicExecutor_tree_model
    {
        public int Id { get; set; }

        public int? Pid { get; set; }

        public string Name { get; set; }
    }
}
