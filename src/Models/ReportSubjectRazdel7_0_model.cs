/*
 * One row for a period and region with CntMean, CntHigher and CntExtra counts, indexed by a
 * property named Indexrepsubrazdel8_0.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel7_0_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel8_0 { get; set; }

        public int Region { get; set; }

        public int CntMean { get; set; }

        public int CntHigher { get; set; }

        public int CntExtra { get; set; }
    }
}
