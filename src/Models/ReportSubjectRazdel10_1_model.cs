/*
 * Holds one row keyed by Id, Accountingperiod, Indexrepsubrazdel10_0 and Region, with a short
 * Number and a NameNormAkt text.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel10_1_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel10_0 { get; set; }

        public int Region { get; set; }

        public short Number { get; set; }

        public string NameNormAkt { get; set; }
    }
}
