/*
 * Holds one row for a period, region and Indexrepsubrazdel4_1 index; five measures, two Cntappeal
 * and three Cnthospital, each appear as All, Adult and Child integers.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel4_1_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel4_1 { get; set; }

        public int Region { get; set; }

        public int Cntappeal1All { get; set; }

        public int Cntappeal1Adult { get; set; }

        public int Cntappeal1Child { get; set; }

        public int Cntappeal2All { get; set; }

        public int Cntappeal2Adult { get; set; }

        public int Cntappeal2Child { get; set; }

        /// <summary>
        /// Each All field is stored separately rather than computed from Adult plus Child, so the
        /// three values can disagree if set independently.
        /// </summary>
        public int Cnthospital1All { get; set; }

        public int Cnthospital1Adult { get; set; }

        public int Cnthospital1Child { get; set; }

        public int Cnthospital2All { get; set; }

        public int Cnthospital2Adult { get; set; }

        public int Cnthospital2Child { get; set; }

        public int Cnthospital3All { get; set; }

        public int Cnthospital3Adult { get; set; }

        public int Cnthospital3Child { get; set; }
    }
}
