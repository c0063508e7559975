/*
 * Holds a record Id together with the Accountingperiod and Region it applies to.
 */
namespace ipra.Models
{
    public class ReportSubjectFormAll_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Region { get; set; }
    }
}
