/*
 * One row for a period, region and Indexrepsubrazdel52 index, with an overall CntAll and Reg, Mun
 * and Other groups, each holding Adult, Child and All counts that the class does not reconcile.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel5_2_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel52 { get; set; }

        public int Region { get; set; }

        public int CntAll { get; set; }

        public int CntRegAdult { get; set; }

        public int CntRegChild { get; set; }

        public int CntRegAll { get; set; }

        public int CntMunAdult { get; set; }

        public int CntMunChild { get; set; }

        public int CntMunAll { get; set; }

        public int CntOtherAdult { get; set; }

        public int CntOtherChild { get; set; }

        public int CntOtherAll { get; set; }
    }
}
