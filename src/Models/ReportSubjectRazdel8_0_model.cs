/*
 * One row for a period, region and Indexrepsubrazdel8_0 index: an IsEvaluation flag, a nullable
 * DateFactevaluation and a decimal CntBal.
 */
using System;

namespace ipra.Models
{
    public class ReportSubjectRazdel8_0_model
    {
        public int Id { get; set; }

        public int Accountingperiod { get; set; }

        public int Indexrepsubrazdel8_0 { get; set; }

        public int Region { get; set; }

        public bool IsEvaluation { get; set; }

        public DateTime? DateFactevaluation { get; set; }

        public decimal CntBal { get; set; }
    }
}
