/*
 * One row per Socprotectorganizationkind for a period and region, with CntAdult, CntChild and a
 * separately stored CntAll.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel5_4_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Socprotectorganizationkind { get; set; }

        public int Region { get; set; }

        public int CntAdult { get; set; }

        public int CntChild { get; set; }

        public int CntAll { get; set; }
    }
}
