/*
 * Holds one row for a period, region and Indexrepsubrazdel2_0 index: a CntAll total, three Stac
 * counts, woman and man totals with their 1859 counts, and child counts split by sex and the 03,
 * 47 and 817 suffixes.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel2_0_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel2_0 { get; set; }

        public int Region { get; set; }

        public int CntAll { get; set; }

        public int CntStac1 { get; set; }

        public int CntStac2 { get; set; }

        public int CntStac3 { get; set; }

        public int CntWomanAll { get; set; }

        public int CntWoman1859 { get; set; }

        public int CntManAll { get; set; }

        public int CntMan1859 { get; set; }

        public int CntChildMan03 { get; set; }

        public int CntChildWoman03 { get; set; }

        public int CntChildMan47 { get; set; }

        public int CntChildWoman47 { get; set; }

        public int CntChildMan817 { get; set; }

        public int CntChildWoman817 { get; set; }
    }
}
