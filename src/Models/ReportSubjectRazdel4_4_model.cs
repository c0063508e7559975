/*
 * One row for a period, region and index, holding adult and child counts plus a separate
 * CntExtracts count, all integers.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel4_4_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel4_3_1 { get; set; }

        public int Region { get; set; }

        public int CntAdult { get; set; }

        public int CntChild { get; set; }

        public int CntExtracts { get; set; }
    }
}
