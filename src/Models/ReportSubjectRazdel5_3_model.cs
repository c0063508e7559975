/*
 * One row per Medicalorganizationkind for a period and region: an organization count CntOrg, an
 * IsAvailability flag and six bed counts named Cntbeds11 to Cntbeds23.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel5_3_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Medicalorganizationkind { get; set; }

        public int Region { get; set; }

        public int CntOrg { get; set; }

        public bool IsAvailability { get; set; }

        public int Cntbeds11 { get; set; }

        public int Cntbeds12 { get; set; }

        public int Cntbeds13 { get; set; }

        public int Cntbeds21 { get; set; }

        public int Cntbeds22 { get; set; }

        public int Cntbeds23 { get; set; }
    }
}
