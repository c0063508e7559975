/*
 * Pairs a record Id with an Accountingperiod value, both plain integers.
 */
namespace ipra.Models
{
    public class ReportSubjectAll_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

    }
}
