/*
 * One row for a period, region and Indexrepsubrazdel5_5_3 index, with CntAll alongside Cnt9class
 * and Cnt11class counts.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel5_5_3_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel5_5_3 { get; set; }

        public int Region { get; set; }

        public int CntAll { get; set; }

        public int Cnt9class { get; set; }

        public int Cnt11class { get; set; }
    }
}
