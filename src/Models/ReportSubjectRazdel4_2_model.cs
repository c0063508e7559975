/*
 * Holds one row for a period, region and Indexrepsubrazdel4_2 index with four CntFunds measures,
 * each split only into Adult and Child; no field holds their sum.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel4_2_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel4_2 { get; set; }

        public int Region { get; set; }

        public int CntFunds1Adult { get; set; }

        public int CntFunds1Child { get; set; }

        public int CntFunds2Adult { get; set; }

        public int CntFunds2Child { get; set; }

        public int CntFunds3Adult { get; set; }

        public int CntFunds3Child { get; set; }

        public int CntFunds4Adult { get; set; }

        public int CntFunds4Child { get; set; }
    }
}
