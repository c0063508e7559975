/*
 * Holds one row for a period, region and Indexrepsubrazdel3_0 index, with integer counts in two
 * parallel groups, Adult and Child, each a total plus Stac1 to Stac3.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel3_0_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel3_0 { get; set; }

        public int Region { get; set; }

        public int CntAllAdult { get; set; }

        public int CntStac1Adult { get; set; }

        public int CntStac2Adult { get; set; }

        public int CntStac3Adult { get; set; }

        public int CntAllChild { get; set; }

        public int CntStac1Child { get; set; }

        public int CntStac2Child { get; set; }

        public int CntStac3Child { get; set; }
    }
}
