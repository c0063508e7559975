/*
 * One row for a period, region and Indexrepsubrazdel4_3_1 index, with integer counts CntAll,
 * CntAdult and CntChild.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel4_3_1_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel4_3_1 { get; set; }

        public int Region { get; set; }

        public int CntAll { get; set; }

        public int CntAdult { get; set; }

        public int CntChild { get; set; }
    }
}
