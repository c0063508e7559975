/*
 * One row per Specialistpost for a period and region, holding Need counts for Total, Adult, Child
 * and All, each with a matching Centr variant, so eight integers in all.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel6_1_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Specialistpost { get; set; }

        public int Region { get; set; }

        public int CntpersTotalNeed { get; set; }

        public int CntpersTotalCentrNeed { get; set; }

        public int CntpersAdultNeed { get; set; }

        public int CntpersAdultCentrNeed { get; set; }

        public int CntpersChildNeed { get; set; }

        public int CntpersChildCentrNeed { get; set; }

        public int CntpersAllNeed { get; set; }

        public int CntpersAllCentrNeed { get; set; }
    }
}
