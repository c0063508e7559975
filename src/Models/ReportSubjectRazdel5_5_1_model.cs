/*
 * One row for a period, region and Indexrepsubrazdel5_5_1 index, holding CntAll plus two survey
 * counts, CntSurveyAll and CntSurveyConclusion.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel5_5_1_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel5_5_1 { get; set; }

        public int Region { get; set; }

        public int CntAll { get; set; }

        public int CntSurveyAll { get; set; }

        public int CntSurveyConclusion { get; set; }
    }
}
