/*
 * One row per Specialistpost for a period and region, holding staffing integers in a grid: Total,
 * Adult, AdultCentr, Child, ChildCentr, All and AllCentr groups, each with Plan, Employed and Fact
 * values.
 */
namespace ipra.Models
{
    public class ReportSubjectRazdel6_0_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Specialistpost { get; set; }

        public int Region { get; set; }

        /// <summary>
        /// Every group follows the same Plan, Employed, Fact order, so a new group needs all three
        /// properties to keep the grid complete.
        /// </summary>
        public int CntpersTotalPlan { get; set; }

        public int CntpersTotalEmployed { get; set; }

        public int CntpersTotalFact { get; set; }

        public int CntpersAdultPlan { get; set; }

        public int CntpersAdultEmployed { get; set; }

        public int CntpersAdultFact { get; set; }

        public int CntpersAdultCentrPlan { get; set; }

        public int CntpersAdultCentrEmployed { get; set; }

        public int CntpersAdultCentrFact { get; set; }

        public int CntpersChildPlan { get; set; }

        public int CntpersChildEmployed { get; set; }

        public int CntpersChildFact { get; set; }

        public int CntpersChildCentrPlan { get; set; }

        public int CntpersChildCentrEmployed { get; set; }
        public int CntpersChildCentrFact { get; set; }

        /// <summary>
        /// The All groups sit beside Total; the class derives neither from the Adult and Child
        /// values.
        /// </summary>
        public int CntpersAllPlan { get; set; }

        public int CntpersAllEmployed { get; set; }

        public int CntpersAllFact { get; set; }

        public int CntpersAllCentrPlan { get; set; }

        public int CntpersAllCentrEmployed { get; set; }

        public int CntpersAllCentrFact { get; set; }
    }
}
