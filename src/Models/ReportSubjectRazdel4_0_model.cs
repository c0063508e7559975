/*
 * One row keyed by Diseasemainclass rather than an Indexrepsubrazdel field, holding integer totals
 * for all, adults and children, plus Centr counts for adults and children.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel4_0_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Diseasemainclass { get; set; }

        public int Region { get; set; }

        public int CntAll { get; set; }

        public int CntAllAdult { get; set; }

        public int CntCentrAdult { get; set; }

        public int CntAllChild { get; set; }

        public int CntCentrChild { get; set; }
    }
}
