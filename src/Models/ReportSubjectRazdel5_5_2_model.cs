/*
 * One row for a period, region and Indexrepsubrazdel5_5_2 index, with two integer counts,
 * CntPprAll and CntPprEvent.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel5_5_2_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel5_5_2 { get; set; }

        public int Region { get; set; }

        public int CntPprAll { get; set; }

        public int CntPprEvent { get; set; }
    }
}
