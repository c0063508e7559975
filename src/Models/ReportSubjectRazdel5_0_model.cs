/*
 * One row for a period, region and Indexrepsubrazdel50 index, holding a CntAll total, a CntSelo
 * count and counts split across Fed, Reg, Mun and Other.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel5_0_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel50 { get; set; }

        public int Region { get; set; }

        public int CntAll { get; set; }

        public int CntSelo { get; set; }

        public int CntFed { get; set; }

        public int CntReg { get; set; }

        public int CntMun { get; set; }

        public int CntOther { get; set; }
    }
}
