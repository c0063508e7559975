/*
 * One row for a period, region and Indexrepsubrazdel9_0 index, with an IsNeed flag and a NormAkt
 * text.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel9_0_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel9_0 { get; set; }

        public int Region { get; set; }

        public bool IsNeed { get; set; }

        public string NormAkt { get; set; }
    }
}
