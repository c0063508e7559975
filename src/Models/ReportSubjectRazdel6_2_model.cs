/*
 * One row per Specialistpost for a period and region, with three measures, All, Kvalif and Prof,
 * each given as an overall count and a Centr count.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel6_2_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Specialistpost { get; set; }

        public int Region { get; set; }

        public int CntpersAll { get; set; }

        public int CntpersCentrAll { get; set; }

        public int CntpersKvalif { get; set; }

        public int CntpersCentrKvalif { get; set; }

        public int CntpersProf { get; set; }

        public int CntpersCentrProf { get; set; }
    }
}
