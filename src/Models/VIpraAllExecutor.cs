/*
 * Pairs an Id with four nullable executor ids, so any of the four slots may be empty.
 */
#nullable disable

namespace ipra.Models
{
    public partial class VIpraAllExecutor
    {
        public int Id { get; set; }
        public int? Executor1Id { get; set; }
        public int? Executor2Id { get; set; }
        public int? Executor3Id { get; set; }
        public int? Executor4Id { get; set; }
    }
}
