/*
 * One row for a period, region and Indexrepsubrazdel50 index, pairing Fact and Plan integers for
 * All, Reg, Mun and Other; the index property name matches ReportSubjectRazdel5_0_model.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel5_1_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel50 { get; set; }

        public int Region { get; set; }

        public int CntAllFact { get; set; }

        public int CntAllPlan { get; set; }

        public int CntRegFact { get; set; }

        public int CntRegPlan { get; set; }

        public int CntMunFact { get; set; }

        public int CntMunPlan { get; set; }

        public int CntOtherFact { get; set; }

        public int CntOtherPlan { get; set; }

    }
}
