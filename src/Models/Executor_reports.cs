/*
 * Plain data holders for executor reporting. Executor_reports_model carries the executor, its last
 * accounting period, the chosen report and two dropdown sources for a selection form. Each
 * ReportRazdel class holds one section's figures or flags for one executor in one accounting
 * period. None of the classes has behaviour or links to another. Every ReportRazdel model repeats
 * the same Id, Executor and Accountingperiod trio, so a row is found by executor plus period
 * rather than through navigation properties.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

#nullable disable

namespace ipra.Models
{
    /// <summary>
    /// Groups an executor's report choice with the option sources it is made from. No validation
    /// attributes are declared, so model validation checks none of these values.
    /// </summary>
    public class Executor_reports_model
    {
        public int Executor_id { get; set; }
        public int Lastaccountingperiod { get; set; }
        /// <summary>
        /// Report_selected is a string, so it pairs with the string Value of the SelectListItem
        /// entries in Reports_sl rather than with a list index.
        /// </summary>
        public string Report_selected { get; set; }
        /// <summary>
        /// Both list properties are reference types that stay null under #nullable disable until
        /// assigned, so a view rendering them needs them filled first.
        /// </summary>
        public SelectList Accountingperiods_sl { get; set; }
        public List<SelectListItem> Reports_sl { get; set; }
    }
    public class ReportRazdel2_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        /// <summary>
        /// These three flags are short, not bool, so any small integer fits; nothing here limits
        /// them to 0 and 1.
        /// </summary>
        public short Isforchild { get; set; }
        public short Isfornotchild { get; set; }
        public short Isforall { get; set; }
    }
    public class ReportRazdel3_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        /// <summary>
        /// Six separate int counts with no total stored; any sum across them has to be computed by
        /// the code reading the model.
        /// </summary>
        public int Cntbeds11 { get; set; }
        public int Cntbeds12 { get; set; }
        public int Cntbeds13 { get; set; }
        public int Cntbeds21 { get; set; }
        public int Cntbeds22 { get; set; }
        public int Cntbeds23 { get; set; }
    }
    /// <summary>
    /// ReportRazdel3_1_model and ReportRazdel3_2_model declare the same nine properties, split into
    /// Adult and Child int pairs. They stay distinct types, so one cannot be passed where the other
    /// is expected.
    /// </summary>
    public class ReportRazdel3_1_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        public int CntpersServAdult { get; set; }
        public int CntpersServChild { get; set; }
        public int CntBedsAdult { get; set; }
        public int CntBedsChild { get; set; }
        public int CntVisitsAdult { get; set; }
        public int CntVisitsChild { get; set; }
    }
    public class ReportRazdel3_2_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        public int CntpersServAdult { get; set; }
        public int CntpersServChild { get; set; }
        public int CntBedsAdult { get; set; }
        public int CntBedsChild { get; set; }
        public int CntVisitsAdult { get; set; }
        public int CntVisitsChild { get; set; }
    }
    public class ReportRazdel3_3_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        /// <summary>
        /// Adds CntExtracts to the same Adult/Child person counts that the 3_4 and 3_5 models carry
        /// on their own.
        /// </summary>
        public int CntExtracts { get; set; }
        public int CntpersServAdult { get; set; }
        public int CntpersServChild { get; set; }
    }
    public class ReportRazdel3_4_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        public int CntpersServAdult { get; set; }
        public int CntpersServChild { get; set; }
    }
    /// <summary>
    /// Same shape as ReportRazdel3_4_model and ReportRazdel9_0_model: two int counts split into
    /// adult and child.
    /// </summary>
    public class ReportRazdel3_5_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        public int CntpersServAdult { get; set; }
        public int CntpersServChild { get; set; }
    }
    public class ReportRazdel4_0_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        public bool IsDostup { get; set; }
        /// <summary>
        /// DatePass and DateTimepass are nullable, so an unset date stays null rather than
        /// DateTime.MinValue; IsDostup is a plain bool and defaults to false.
        /// </summary>
        public DateTime? DatePass { get; set; }
        public DateTime? DateTimepass { get; set; }
    }
    public class ReportRazdel4_1_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        /// <summary>
        /// Invalidcategory is a bare int with no range check; one instance holds the four flags for
        /// a single Invalidcategory value.
        /// </summary>
        public int Invalidcategory { get; set; }
        public bool IsStdost1 { get; set; }
        public bool IsStdost2 { get; set; }
        public bool IsStdost3 { get; set; }
        public bool IsStdost4 { get; set; }
    }
    public class ReportRazdel5_0_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        /// <summary>
        /// As in ReportRazdel4_1_model, one instance answers IsAdult and IsChild for a single
        /// Invalidcategory value.
        /// </summary>
        public int Invalidcategory { get; set; }
        public bool IsAdult { get; set; }
        public bool IsChild { get; set; }
    }
    public class ReportRazdel6_0_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        /// <summary>
        /// One instance answers IsThere for a single Educationlevel value.
        /// </summary>
        public int Educationlevel { get; set; }
        public bool IsThere { get; set; }
    }
    public class ReportRazdel7_0_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        public int CntpersServAdult { get; set; }
        public int CntpersServChild { get; set; }
        /// <summary>
        /// Two pairs of counts, CntpersServ* and Cntserv*, each split into adult and child; nothing
        /// enforces any relation between the pairs.
        /// </summary>
        public int CntservAdult { get; set; }
        public int CntservChild { get; set; }
    }
    public class ReportRazdel8_0_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        /// <summary>
        /// Four independent flags that all default to false; ReportRazdel11_0_model uses the same
        /// layout with its own names.
        /// </summary>
        public bool IsSubdiv1 { get; set; }
        public bool IsSubdiv2 { get; set; }
        public bool IsSubdiv3 { get; set; }
        public bool IsSubdiv4 { get; set; }
    }
    public class ReportRazdel9_0_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        public int CntpersServAdult { get; set; }
        public int CntpersServChild { get; set; }
    }
    public class ReportRazdel10_0_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        /// <summary>
        /// Eight counts in two named groups with suffixes 1 and 2, each split by adult and child.
        /// </summary>
        public int Cntappeal1Adult { get; set; }
        public int Cntappeal1Child { get; set; }
        public int Cntappeal2Adult { get; set; }
        public int Cntappeal2Child { get; set; }
        public int Cnthospital1Adult { get; set; }
        public int Cnthospital1Child { get; set; }
        public int Cnthospital2Adult { get; set; }
        public int Cnthospital2Child { get; set; }
    }
    public class ReportRazdel11_0_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        public bool IsModellevel1 { get; set; }
        public bool IsModellevel2 { get; set; }
        public bool IsModellevel3 { get; set; }
        public bool IsModellevel4 { get; set; }
    }
    public class ReportRazdel12_0_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        /// <summary>
        /// Four independent int counts; nothing checks, for example, that CntpersFact stays at or
        /// below CntpersPlan.
        /// </summary>
        public int CntpersPlan { get; set; }
        public int CntpersEmployed { get; set; }
        public int CntpersFact { get; set; }
        public int CntpersNeed { get; set; }
    }
    public class ReportRazdel13_0_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        public int CntpersKvalif { get; set; }
        public int CntpersProf { get; set; }
    }
    public class ReportRazdel14_0_model
    {
        public int Id { get; set; }
        public int Executor { get; set; }
        public int Accountingperiod { get; set; }
        public int CntAll { get; set; }
        public int CntPeriodall { get; set; }
        public int CntPeriodreg { get; set; }
        public int CntPeriodfed { get; set; }
        /// <summary>
        /// KoefSecurity is the only decimal in these models, so it can hold fractional values such
        /// as 0.75 that the int fields cannot.
        /// </summary>
        public decimal KoefSecurity { get; set; }
    }
}
