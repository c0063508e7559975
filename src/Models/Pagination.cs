/*
 * Defines the data carriers for paged, filtered list and report screens, plus a helper that keeps
 * their state in the HTTP session. Each screen pairs a filter class derived from BaseViewFilter
 * with a view model derived from BaseViewModel. The filter holds the criteria and, for the larger
 * lists, one OrderCol sort setting per column. The model holds the fetched Records and that
 * filter. BaseViewModel creates a PageInfo that SetProps later fills with counts, page number,
 * action name and a PageLoadingTime, and TotalPages is worked out on each read. WorkSession stores
 * and reads filter values under a shared key prefix and turns null or false into key removal, so a
 * missing key is how "no value" is represented.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Http;
using ipra;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace ipra.Models
{
    namespace Pagination
    {
        #region Users
        /// <summary>
        /// Criteria for the user list. RoleId is the only nullable number; every other criterion is
        /// a string or a bool, so DateCreate and the text fields arrive unparsed and are
        /// interpreted wherever the filter is applied. Blocked is a plain bool, so it has no "not
        /// set" state: false and "not chosen" look the same, and WorkSession.Set(bool) stores false
        /// as an absent key.
        /// </summary>
        public class UsersViewFilter : Pagination.BaseViewFilter
        {
            public string Name { get; set; }
            public bool Blocked { get; set; }
            public string RegionUser { get; set; }
            public string User { get; set; }
            public string DateCreate { get; set; }
            public int? RoleId { get; set; }
            /// <summary>
            /// Typed as Object, so any value can be assigned here. A view reading it must cast back
            /// to whatever type the caller stored, and a wrong cast fails only at run time.
            /// </summary>
            public Object Roles { get; set; }
        }
        /// <summary>
        /// Model for the user list. The constructor gives Records an empty list, so a view can
        /// enumerate it even when no query has run. Filter is not created here and stays null until
        /// the caller assigns it. The base constructor runs first and supplies PageInfo.
        /// </summary>
        public class UsersViewModel : BaseViewModel
        {
            public UsersViewModel()
            {
                this.Records = new List<DicUsers>();
            }
            public IEnumerable<DicUsers> Records { get; set; }
            public UsersViewFilter Filter { get; set; }
        }
        /// <summary>
        /// Criteria for the session list. All three are strings, including Date, so empty or
        /// malformed input is not rejected by this class.
        /// </summary>
        public class Users_sessionsViewFilter : Pagination.BaseViewFilter
        {
            public string User_name { get; set; }
            public string Ip_adress { get; set; }
            public string Date { get; set; }
        }
        /// <summary>
        /// Records starts empty for the same reason as in UsersViewModel; Filter starts null.
        /// </summary>
        public class Users_sessionsViewModel : BaseViewModel
        {
            public Users_sessionsViewModel()
            {
                this.Records = new List<Users_sessions>();
            }
            public IEnumerable<Users_sessions> Records { get; set; }
            public Users_sessionsViewFilter Filter { get; set; }
        }
        #endregion
        #region Events
        /// <summary>
        /// Criteria and sort state for the events list. Every name carries the suffix 3, which
        /// keeps them apart from the lists using suffixes 1, 2, 4 and 5. Criteria used as bounds
        /// come in pairs that differ only by a 0 or 1 before the suffix, such as Age03 and Age13,
        /// and the matching sort property drops that digit, as in Age3_order. Coded values are
        /// int?, so null means "not chosen", while date, age and number bounds are strings parsed
        /// elsewhere.
        /// </summary>
        public class Events_ViewFilter : BaseViewFilter
        {
            public string Id3 { get; set; }
            public int? Status3 { get; set; }
            public int? Grouptype3 { get; set; }
            public int? Type3 { get; set; }
            public int? Subtype3 { get; set; }
            /// <summary>
            /// The Periodfrom and Periodto bounds are strings. A blank or unparsable value is kept
            /// as entered, and whatever applies the filter decides how to treat it.
            /// </summary>
            public string Periodfrom03 { get; set; }
            public string Periodfrom13 { get; set; }
            public string Periodto03 { get; set; }
            public string Periodto13 { get; set; }
            public string Executor3 { get; set; }
            public int? Result3 { get; set; }
            public string Executedate03 { get; set; }
            public string Executedate13 { get; set; }
            public int? Ipra_id3 { get; set; }
            public string Typeofsubmission3 { get; set; }
            public string FIO3 { get; set; }
            public string Age03 { get; set; }
            public string Age13 { get; set; }
            public string Birthdate03 { get; set; }
            public string Birthdate13 { get; set; }
            public string PersonAddress3 { get; set; }
            public string Enddate03 { get; set; }
            public string Enddate13 { get; set; }
            /// <summary>
            /// Held as int? rather than bool, so null can mean "not chosen" next to whatever
            /// numeric values the caller uses.
            /// </summary>
            public int? IsForChild3 { get; set; }
            public string Snils3 { get; set; }
            public int? Disability_groups3 { get; set; }
            public int? Disability_causes3 { get; set; }
            public string Protocolnum3 { get; set; }
            public string Protocoldate03 { get; set; }
            public string Protocoldate13 { get; set; }
            public string Createdate03 { get; set; }
            public string Createdate13 { get; set; }

            /// <summary>
            /// One OrderCol per sortable column. These have no initializer, so on a new filter they
            /// are null, not a default OrderCol. Code that reads Active or Order must either fill
            /// them first, for example from WorkSession.GetTypeOrder, or check for null.
            /// </summary>
            public OrderCol Id3_order { get; set; }
            public OrderCol Status3_order { get; set; }
            public OrderCol Grouptype3_order { get; set; }
            public OrderCol Type3_order { get; set; }
            public OrderCol Subtype3_order { get; set; }
            public OrderCol Periodfrom3_order { get; set; }
            public OrderCol Periodto3_order { get; set; }
            public OrderCol Executor3_order { get; set; }
            public OrderCol Result3_order { get; set; }
            public OrderCol Executedate3_order { get; set; }
            public OrderCol Ipra_id3_order { get; set; }
            /// <summary>
            /// The sort name is spelled Fio3 while the criterion is FIO3, so any code that maps
            /// criteria to sort columns by name must use both spellings exactly.
            /// </summary>
            public OrderCol Fio3_order { get; set; }
            public OrderCol Typeofsubmission3_order { get; set; }
            public OrderCol Age3_order { get; set; }
            public OrderCol Birthdate3_order { get; set; }
            public OrderCol PersonAddress3_order { get; set; }
            public OrderCol Enddate3_order { get; set; }
            public OrderCol IsForChild3_order { get; set; }
            public OrderCol Snils3_order { get; set; }
            public OrderCol Disability_groups3_order { get; set; }
            public OrderCol Disability_causes3_order { get; set; }
            /// <summary>
            /// Recipient3_order, Oiv3_order and Palliativecareneeded3_order have no criterion
            /// property in this class; they only carry a sort setting.
            /// </summary>
            public OrderCol Recipient3_order { get; set; }
            public OrderCol Oiv3_order { get; set; }
            public OrderCol Protocolnum3_order { get; set; }
            public OrderCol Protocoldate3_order { get; set; }
            public OrderCol Palliativecareneeded3_order { get; set; }
            public OrderCol Createdate3_order { get; set; }
        }
        /// <summary>
        /// Model for the events list. Records is typed with VRehabeventgroupsAll rows and starts as
        /// an empty list. Filter starts null.
        /// </summary>
        public class Events_ViewModel : BaseViewModel
        {
            public Events_ViewModel()
            {
                this.Records = new List<VRehabeventgroupsAll>();
            }
            public IEnumerable<VRehabeventgroupsAll> Records { get; set; }
            public Events_ViewFilter Filter { get; set; }
        }
        #endregion // events
        #region Tsrs
        /// <summary>
        /// Criteria and sort state for the Tsrs list, using the suffix 4. The layout follows
        /// Events_ViewFilter and adds Guid4, Tsr4, Grouptsr4 and the Quantity04/Quantity14 bound
        /// pair. Like the other bounds, the quantity pair is held as strings, not numbers.
        /// </summary>
        public class Tsrs_ViewFilter : BaseViewFilter
        {
            public string Id4 { get; set; }
            public string Guid4 { get; set; }
            public string Tsr4 { get; set; }
            public int? Grouptsr4 { get; set; }
            public string Quantity04 { get; set; }
            public string Quantity14 { get; set; }
            public string Periodfrom04 { get; set; }
            public string Periodfrom14 { get; set; }
            public string Periodto04 { get; set; }
            public string Periodto14 { get; set; }
            public string Executor4 { get; set; }
            public int? Status4 { get; set; }
            public int? Result4 { get; set; }
            public string Executedate04 { get; set; }
            public string Executedate14 { get; set; }
            public int? Ipra_id4 { get; set; }
            public string Typeofsubmission4 { get; set; }
            public string FIO4 { get; set; }
            public string Age04 { get; set; }
            public string Age14 { get; set; }
            public string Birthdate04 { get; set; }
            public string Birthdate14 { get; set; }
            public string PersonAddress4 { get; set; }
            public string Enddate04 { get; set; }
            public string Enddate14 { get; set; }
            public int? IsForChild4 { get; set; }
            public string Snils4 { get; set; }
            public int? Disability_groups4 { get; set; }
            public int? Disability_causes4 { get; set; }
            public string Protocolnum4 { get; set; }
            public string Protocoldate04 { get; set; }
            public string Protocoldate14 { get; set; }
            public string Createdate04 { get; set; }
            public string Createdate14 { get; set; }
            /// <summary>
            /// Sort settings start null, as in Events_ViewFilter. Quantity4_order is the single
            /// sort entry for the two quantity bounds.
            /// </summary>
            public OrderCol Id4_order { get; set; }
            public OrderCol Guid4_order { get; set; }
            public OrderCol Tsr4_order { get; set; }
            public OrderCol Quantity4_order { get; set; }
            public OrderCol Grouptsr4_order { get; set; }
            public OrderCol Periodfrom4_order { get; set; }
            public OrderCol Periodto4_order { get; set; }
            public OrderCol Executor4_order { get; set; }
            public OrderCol Status4_order { get; set; }
            public OrderCol Result4_order { get; set; }
            public OrderCol Executedate4_order { get; set; }
            public OrderCol Ipra_id4_order { get; set; }
            public OrderCol Fio4_order { get; set; }
            public OrderCol Typeofsubmission4_order { get; set; }
            public OrderCol Age4_order { get; set; }
            public OrderCol Birthdate4_order { get; set; }
            public OrderCol PersonAddress4_order { get; set; }
            public OrderCol Enddate4_order { get; set; }
            public OrderCol IsForChild4_order { get; set; }
            public OrderCol Snils4_order { get; set; }
            public OrderCol Disability_groups4_order { get; set; }
            public OrderCol Disability_causes4_order { get; set; }
            /// <summary>
            /// As in the events filter, Recipient4_order, Oiv4_order and
            /// Palliativecareneeded4_order sort columns that have no matching criterion here.
            /// </summary>
            public OrderCol Recipient4_order { get; set; }
            public OrderCol Oiv4_order { get; set; }
            public OrderCol Protocolnum4_order { get; set; }
            public OrderCol Protocoldate4_order { get; set; }
            public OrderCol Palliativecareneeded4_order { get; set; }
            public OrderCol Createdate4_order { get; set; }
        }
        /// <summary>
        /// Model for the Tsrs list. Records holds VTsrAll rows and starts empty; Filter starts
        /// null.
        /// </summary>
        public class Tsrs_ViewModel : BaseViewModel
        {
            public Tsrs_ViewModel()
            {
                this.Records = new List<VTsrAll>();
            }
            public IEnumerable<VTsrAll> Records { get; set; }
            public Tsrs_ViewFilter Filter { get; set; }
        }
        #endregion //tsrs

        #region Helps
        /// <summary>
        /// Criteria and sort state for the Helps list, using the suffix 5. Unlike the events and
        /// Tsrs filters, it has no Periodfrom or Periodto bounds and adds a Helpcategory5 text
        /// criterion. The same suffix 5 is also used by Uploaded_files_ViewFilter, so Id5,
        /// Createdate05, Createdate15, Id5_order and Createdate5_order exist in both classes under
        /// identical names.
        /// </summary>
        public class Helps_ViewFilter : BaseViewFilter
        {
            public string Id5 { get; set; }
            public string Guid5 { get; set; }
            public string Helpcategory5 { get; set; }
            public string Executor5 { get; set; }
            public int? Status5 { get; set; }
            public int? Result5 { get; set; }
            public string Executedate05 { get; set; }
            public string Executedate15 { get; set; }
            public int? Ipra_id5 { get; set; }
            public string Typeofsubmission5 { get; set; }
            public string FIO5 { get; set; }
            public string Age05 { get; set; }
            public string Age15 { get; set; }
            public string Birthdate05 { get; set; }
            public string Birthdate15 { get; set; }
            public string PersonAddress5 { get; set; }
            public string Enddate05 { get; set; }
            public string Enddate15 { get; set; }
            public int? IsForChild5 { get; set; }
            public string Snils5 { get; set; }
            public int? Disability_groups5 { get; set; }
            public int? Disability_causes5 { get; set; }
            public string Protocolnum5 { get; set; }
            public string Protocoldate05 { get; set; }
            public string Protocoldate15 { get; set; }
            public string Createdate05 { get; set; }
            public string Createdate15 { get; set; }
            /// <summary>
            /// Sort settings start null until assigned. Recipient5_order, Oiv5_order and
            /// Palliativecareneeded5_order again have no matching criterion.
            /// </summary>
            public OrderCol Id5_order { get; set; }
            public OrderCol Guid5_order { get; set; }
            public OrderCol Helpcategory5_order { get; set; }
            public OrderCol Executor5_order { get; set; }
            public OrderCol Status5_order { get; set; }
            public OrderCol Result5_order { get; set; }
            public OrderCol Executedate5_order { get; set; }
            public OrderCol Ipra_id5_order { get; set; }
            public OrderCol Fio5_order { get; set; }
            public OrderCol Typeofsubmission5_order { get; set; }
            public OrderCol Age5_order { get; set; }
            public OrderCol Birthdate5_order { get; set; }
            public OrderCol PersonAddress5_order { get; set; }
            public OrderCol Enddate5_order { get; set; }
            public OrderCol IsForChild5_order { get; set; }
            public OrderCol Snils5_order { get; set; }
            public OrderCol Disability_groups5_order { get; set; }
            public OrderCol Disability_causes5_order { get; set; }
            public OrderCol Recipient5_order { get; set; }
            public OrderCol Oiv5_order { get; set; }
            public OrderCol Protocolnum5_order { get; set; }
            public OrderCol Protocoldate5_order { get; set; }
            public OrderCol Palliativecareneeded5_order { get; set; }
            public OrderCol Createdate5_order { get; set; }
        }
        /// <summary>
        /// Model for the Helps list. Records holds VHelpitemsAll rows and starts empty.
        /// </summary>
        public class Helps_ViewModel : BaseViewModel
        {
            public Helps_ViewModel()
            {
                this.Records = new List<VHelpitemsAll>();
            }
            public IEnumerable<VHelpitemsAll> Records { get; set; }
            public Helps_ViewFilter Filter { get; set; }
        }
        #endregion  //helps
        #region AccountingPeriods
        /// <summary>
        /// Criteria for the accounting-period list. Code and both dates are strings. IsAccess and
        /// IsClose are plain bools that default to false and cannot express "either".
        /// </summary>
        public class AccountingPeriods_ViewFilter : BaseViewFilter
        {
            public string Code { get; set; }
            public string Begin_date { get; set; }
            public string End_date { get; set; }

            public bool IsAccess { get; set; }
            public bool IsClose { get; set; }
        }
        /// <summary>
        /// Records starts as an empty list of AccountingPeriods; Filter is left null.
        /// </summary>
        public class AccountingPeriods_ViewModel : BaseViewModel
        {
            public AccountingPeriods_ViewModel()
            {
                this.Records = new List<AccountingPeriods>();
            }
            public IEnumerable<AccountingPeriods> Records { get; set; }
            public AccountingPeriods_ViewFilter Filter { get; set; }
        }
        #endregion
        #region DicExecutors
        /// <summary>
        /// Criteria for the executor dictionary. Pid, Region, Form_orgs, Forms and
        /// Current_top_level are int?, so null means "not chosen". The rest, including CreateYear,
        /// are strings. This filter carries no OrderCol properties, so its sort state is not held
        /// here.
        /// </summary>
        public class DicExecutors_ViewFilter : BaseViewFilter
        {
            public int? Pid { get; set; }
            public int? Region { get; set; }
            public int? Form_orgs { get; set; }
            public int? Forms { get; set; }
            public string Address { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public string Phones { get; set; }
            public string Email { get; set; }
            public string Inn { get; set; }
            public string Ogrn { get; set; }
            public string Opf { get; set; }
            public string CreateYear { get; set; }
            public int? Current_top_level { get; set; }
        }
        /// <summary>
        /// Records starts as an empty list of DicExecutors; Filter is left null.
        /// </summary>
        public class DicExecutors_ViewModel : BaseViewModel
        {
            public DicExecutors_ViewModel()
            {
                this.Records = new List<DicExecutors>();
            }
            public IEnumerable<DicExecutors> Records { get; set; }
            public DicExecutors_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdel2
        /// <summary>
        /// Report filter keyed by executor and period. Executor_id and Period_id are non-nullable
        /// ints, so an unset value reads as 0 rather than null; code that checks for a missing
        /// choice must test for 0. Period_close defaults to false. The ReportRazdel3 to
        /// ReportRazdel14 filters below use this same three-property shape.
        /// </summary>
        public class ReportRazdel2_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records starts as an empty list of ReportRazdel2 rows, so a report view can render an
        /// empty table before data is loaded.
        /// </summary>
        public class ReportRazdel2_ViewModel : BaseViewModel
        {
            public ReportRazdel2_ViewModel()
            {
                this.Records = new List<ReportRazdel2>();
            }
            public IEnumerable<ReportRazdel2> Records { get; set; }
            public ReportRazdel2_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdel3
        /// <summary>
        /// Same three properties as ReportRazdel2_ViewFilter, in a separate class that is paired
        /// only with ReportRazdel3_ViewModel.
        /// </summary>
        public class ReportRazdel3_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel3 rows and starts empty.
        /// </summary>
        public class ReportRazdel3_ViewModel : BaseViewModel
        {
            public ReportRazdel3_ViewModel()
            {
                this.Records = new List<ReportRazdel3>();
            }
            public IEnumerable<ReportRazdel3> Records { get; set; }
            public ReportRazdel3_ViewFilter Filter { get; set; }
        }
        /// <summary>
        /// Same shape again. Here the class name keeps the underscore in 3_1, but its model's row
        /// type, ReportRazdel31, does not.
        /// </summary>
        public class ReportRazdel3_1_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel31 rows and starts empty; Filter is left null.
        /// </summary>
        public class ReportRazdel3_1_ViewModel : BaseViewModel
        {
            public ReportRazdel3_1_ViewModel()
            {
                this.Records = new List<ReportRazdel31>();
            }
            public IEnumerable<ReportRazdel31> Records { get; set; }
            public ReportRazdel3_1_ViewFilter Filter { get; set; }
        }
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel3_2_ViewModel.
        /// </summary>
        public class ReportRazdel3_2_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel32 rows and starts empty.
        /// </summary>
        public class ReportRazdel3_2_ViewModel : BaseViewModel
        {
            public ReportRazdel3_2_ViewModel()
            {
                this.Records = new List<ReportRazdel32>();
            }
            public IEnumerable<ReportRazdel32> Records { get; set; }
            public ReportRazdel3_2_ViewFilter Filter { get; set; }
        }
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel3_3_ViewModel.
        /// </summary>
        public class ReportRazdel3_3_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel33 rows and starts empty.
        /// </summary>
        public class ReportRazdel3_3_ViewModel : BaseViewModel
        {
            public ReportRazdel3_3_ViewModel()
            {
                this.Records = new List<ReportRazdel33>();
            }
            public IEnumerable<ReportRazdel33> Records { get; set; }
            public ReportRazdel3_3_ViewFilter Filter { get; set; }
        }
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel3_4_ViewModel.
        /// </summary>
        public class ReportRazdel3_4_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel34 rows and starts empty.
        /// </summary>
        public class ReportRazdel3_4_ViewModel : BaseViewModel
        {
            public ReportRazdel3_4_ViewModel()
            {
                this.Records = new List<ReportRazdel34>();
            }
            public IEnumerable<ReportRazdel34> Records { get; set; }
            public ReportRazdel3_4_ViewFilter Filter { get; set; }
        }
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel3_5_ViewModel.
        /// </summary>
        public class ReportRazdel3_5_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel35 rows and starts empty.
        /// </summary>
        public class ReportRazdel3_5_ViewModel : BaseViewModel
        {
            public ReportRazdel3_5_ViewModel()
            {
                this.Records = new List<ReportRazdel35>();
            }
            public IEnumerable<ReportRazdel35> Records { get; set; }
            public ReportRazdel3_5_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdel4_0
        /// <summary>
        /// Same executor, period and close properties; 0 means unset for both ids.
        /// </summary>
        public class ReportRazdel4_0_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel40 rows; the underscore in the class name is dropped from the
        /// row type name.
        /// </summary>
        public class ReportRazdel4_0_ViewModel : BaseViewModel
        {
            public ReportRazdel4_0_ViewModel()
            {
                this.Records = new List<ReportRazdel40>();
            }
            public IEnumerable<ReportRazdel40> Records { get; set; }
            public ReportRazdel4_0_ViewFilter Filter { get; set; }
        }
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel4_1_ViewModel.
        /// </summary>
        public class ReportRazdel4_1_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel41 rows and starts empty.
        /// </summary>
        public class ReportRazdel4_1_ViewModel : BaseViewModel
        {
            public ReportRazdel4_1_ViewModel()
            {
                this.Records = new List<ReportRazdel41>();
            }
            public IEnumerable<ReportRazdel41> Records { get; set; }
            public ReportRazdel4_1_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdel5_0
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel5_0_ViewModel.
        /// </summary>
        public class ReportRazdel5_0_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel50 rows and starts empty.
        /// </summary>
        public class ReportRazdel5_0_ViewModel : BaseViewModel
        {
            public ReportRazdel5_0_ViewModel()
            {
                this.Records = new List<ReportRazdel50>();
            }
            public IEnumerable<ReportRazdel50> Records { get; set; }
            public ReportRazdel5_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdel6_0
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel6_0_ViewModel.
        /// </summary>
        public class ReportRazdel6_0_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel60 rows and starts empty.
        /// </summary>
        public class ReportRazdel6_0_ViewModel : BaseViewModel
        {
            public ReportRazdel6_0_ViewModel()
            {
                this.Records = new List<ReportRazdel60>();
            }
            public IEnumerable<ReportRazdel60> Records { get; set; }
            public ReportRazdel6_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdel7_0
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel7_0_ViewModel.
        /// </summary>
        public class ReportRazdel7_0_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel70 rows and starts empty.
        /// </summary>
        public class ReportRazdel7_0_ViewModel : BaseViewModel
        {
            public ReportRazdel7_0_ViewModel()
            {
                this.Records = new List<ReportRazdel70>();
            }
            public IEnumerable<ReportRazdel70> Records { get; set; }
            public ReportRazdel7_0_ViewFilter Filter { get; set; }
        }
        #endregion 
        #region ReportRazdel8_0
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel8_0_ViewModel.
        /// </summary>
        public class ReportRazdel8_0_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel80 rows and starts empty.
        /// </summary>
        public class ReportRazdel8_0_ViewModel : BaseViewModel
        {
            public ReportRazdel8_0_ViewModel()
            {
                this.Records = new List<ReportRazdel80>();
            }
            public IEnumerable<ReportRazdel80> Records { get; set; }
            public ReportRazdel8_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdel9_0
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel9_0_ViewModel.
        /// </summary>
        public class ReportRazdel9_0_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel90 rows and starts empty.
        /// </summary>
        public class ReportRazdel9_0_ViewModel : BaseViewModel
        {
            public ReportRazdel9_0_ViewModel()
            {
                this.Records = new List<ReportRazdel90>();
            }
            public IEnumerable<ReportRazdel90> Records { get; set; }
            public ReportRazdel9_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdel10_0
        /// <summary>
        /// Same three-property shape. Its row type, ReportRazdel100, is formed by appending the 0
        /// to 10.
        /// </summary>
        public class ReportRazdel10_0_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel100 rows and starts empty.
        /// </summary>
        public class ReportRazdel10_0_ViewModel : BaseViewModel
        {
            public ReportRazdel10_0_ViewModel()
            {
                this.Records = new List<ReportRazdel100>();
            }
            public IEnumerable<ReportRazdel100> Records { get; set; }
            public ReportRazdel10_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdel11_0
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel11_0_ViewModel.
        /// </summary>
        public class ReportRazdel11_0_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel110 rows and starts empty.
        /// </summary>
        public class ReportRazdel11_0_ViewModel : BaseViewModel
        {
            public ReportRazdel11_0_ViewModel()
            {
                this.Records = new List<ReportRazdel110>();
            }
            public IEnumerable<ReportRazdel110> Records { get; set; }
            public ReportRazdel11_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdel12_0
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel12_0_ViewModel.
        /// </summary>
        public class ReportRazdel12_0_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel120 rows and starts empty.
        /// </summary>
        public class ReportRazdel12_0_ViewModel : BaseViewModel
        {
            public ReportRazdel12_0_ViewModel()
            {
                this.Records = new List<ReportRazdel120>();
            }
            public IEnumerable<ReportRazdel120> Records { get; set; }
            public ReportRazdel12_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdel13_0
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel13_0_ViewModel.
        /// </summary>
        public class ReportRazdel13_0_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel130 rows and starts empty.
        /// </summary>
        public class ReportRazdel13_0_ViewModel : BaseViewModel
        {
            public ReportRazdel13_0_ViewModel()
            {
                this.Records = new List<ReportRazdel130>();
            }
            public IEnumerable<ReportRazdel130> Records { get; set; }
            public ReportRazdel13_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdel14_0
        /// <summary>
        /// Same three-property shape, paired with ReportRazdel14_0_ViewModel.
        /// </summary>
        public class ReportRazdel14_0_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportRazdel140 rows and starts empty.
        /// </summary>
        public class ReportRazdel14_0_ViewModel : BaseViewModel
        {
            public ReportRazdel14_0_ViewModel()
            {
                this.Records = new List<ReportRazdel140>();
            }
            public IEnumerable<ReportRazdel140> Records { get; set; }
            public ReportRazdel14_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportRazdelAll
        /// <summary>
        /// Filter for the combined report. It has the executor and period ids but, unlike the
        /// single-section filters, no Period_close flag.
        /// </summary>
        public class ReportRazdelAll_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
        }
        /// <summary>
        /// Has no Records collection. Its empty constructor still runs the base constructor, so
        /// PageInfo exists, while Filter stays null.
        /// </summary>
        public class ReportRazdelAll_ViewModel : BaseViewModel
        {
            public ReportRazdelAll_ViewModel()
            {

            }
            public ReportRazdelAll_ViewFilter Filter { get; set; }
        }
        /// <summary>
        /// Same two ids as ReportRazdelAll_ViewFilter and likewise no Period_close.
        /// </summary>
        public class ReportRazdelFormAll_ViewFilter : BaseViewFilter
        {
            public int Executor_id { get; set; }
            public int Period_id { get; set; }
        }
        /// <summary>
        /// Also has no Records; only PageInfo from the base and a Filter that starts null.
        /// </summary>
        public class ReportRazdelFormAll_ViewModel : BaseViewModel
        {
            public ReportRazdelFormAll_ViewModel()
            {

            }
            public ReportRazdelFormAll_ViewFilter Filter { get; set; }
        }
        #endregion
        #region SimpleDic
        /// <summary>
        /// Three free-text criteria for a generic dictionary list. All are strings, so null and
        /// empty both reach the applying code unchanged.
        /// </summary>
        public class SimpleDic_ViewFilter : BaseViewFilter
        {
            public string Value { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
        }
        /// <summary>
        /// Records is typed as object, so one model can carry rows of any dictionary type. A view
        /// must cast each row to the concrete type the caller loaded.
        /// </summary>
        public class SimpleDic_ViewModel : BaseViewModel
        {
            public SimpleDic_ViewModel()
            {
                this.Records = new List<object>();
            }
            public IEnumerable<object> Records { get; set; }
            public SimpleDic_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel1_0
        /// <summary>
        /// Subject-level report filter. It has Region_id where the executor reports have
        /// Executor_id. Both ids are non-nullable, so 0 stands for "not chosen", and Period_close
        /// defaults to false. Every ReportSubjectRazdel filter below repeats this shape.
        /// </summary>
        public class ReportSubjectRazdel1_0_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel10 rows and starts empty; Filter is left null.
        /// </summary>
        public class ReportSubjectRazdel1_0_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel1_0_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel10>();
            }
            public IEnumerable<ReportSubjectRazdel10> Records { get; set; }
            public ReportSubjectRazdel1_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel2_0 (Этапность получателей)
        /// <summary>
        /// Region, period and close flag, as in ReportSubjectRazdel1_0_ViewFilter.
        /// </summary>
        public class ReportSubjectRazdel2_0_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel20 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel2_0_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel2_0_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel20>();
            }
            public IEnumerable<ReportSubjectRazdel20> Records { get; set; }
            public ReportSubjectRazdel2_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel2_1 (Срочность ИПРА)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel2_1_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel21 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel2_1_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel2_1_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel21>();
            }
            public IEnumerable<ReportSubjectRazdel21> Records { get; set; }
            public ReportSubjectRazdel2_1_ViewFilter Filter { get; set; }
        }
        #endregion        
        #region ReportSubjectRazdel3_0 (Разработка и согласование сроков)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel3_0_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel30 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel3_0_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel3_0_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel30>();
            }
            public IEnumerable<ReportSubjectRazdel30> Records { get; set; }
            public ReportSubjectRazdel3_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel4_0 (Процедура услуг)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel4_0_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel40 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel4_0_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel4_0_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel40>();
            }
            public IEnumerable<ReportSubjectRazdel40> Records { get; set; }
            public ReportSubjectRazdel4_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel4_1 (Специалисты по мед.услугам количество)

        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel4_1_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel41 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel4_1_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel4_1_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel41>();
            }
            public IEnumerable<ReportSubjectRazdel41> Records { get; set; }
            public ReportSubjectRazdel4_1_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel4_2 (Состав врачебной комиссии)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel4_2_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel42 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel4_2_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel4_2_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel42>();
            }
            public IEnumerable<ReportSubjectRazdel42> Records { get; set; }
            public ReportSubjectRazdel4_2_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel4_3 (Специалисты по мед. количество)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel4_3_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel43 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel4_3_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel4_3_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel43>();
            }
            public IEnumerable<ReportSubjectRazdel43> Records { get; set; }
            public ReportSubjectRazdel4_3_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel4_3_1 (Специалисты по мед. сопутствующие)
        /// <summary>
        /// Same region, period and close properties; the three-level name 4_3_1 maps to the row
        /// type ReportSubjectRazdel431.
        /// </summary>
        public class ReportSubjectRazdel4_3_1_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel431 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel4_3_1_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel4_3_1_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel431>();
            }
            public IEnumerable<ReportSubjectRazdel431> Records { get; set; }
            public ReportSubjectRazdel4_3_1_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel4_4 (Порядок формирования)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel4_4_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel44 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel4_4_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel4_4_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel44>();
            }
            public IEnumerable<ReportSubjectRazdel44> Records { get; set; }
            public ReportSubjectRazdel4_4_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel5_0 (Мед. услуги по видам)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel5_0_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel50 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel5_0_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel5_0_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel50>();
            }
            public IEnumerable<ReportSubjectRazdel50> Records { get; set; }
            public ReportSubjectRazdel5_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel5_1 (Назначенные мед. услуги)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel5_1_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel51 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel5_1_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel5_1_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel51>();
            }
            public IEnumerable<ReportSubjectRazdel51> Records { get; set; }
            public ReportSubjectRazdel5_1_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel5_2 (Порядок проведения МРВК)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel5_2_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel52 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel5_2_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel5_2_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel52>();
            }
            public IEnumerable<ReportSubjectRazdel52> Records { get; set; }
            public ReportSubjectRazdel5_2_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel5_3 (Успешное выполнение)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel5_3_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel53 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel5_3_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel5_3_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel53>();
            }
            public IEnumerable<ReportSubjectRazdel53> Records { get; set; }
            public ReportSubjectRazdel5_3_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel5_4 (Документы нетрудоспособности)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel5_4_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel54 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel5_4_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel5_4_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel54>();
            }
            public IEnumerable<ReportSubjectRazdel54> Records { get; set; }
            public ReportSubjectRazdel5_4_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel5_5 ( Деятельность организаций по профилу ИПРА)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel5_5_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel55 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel5_5_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel5_5_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel55>();
            }
            public IEnumerable<ReportSubjectRazdel55> Records { get; set; }
            public ReportSubjectRazdel5_5_ViewFilter Filter { get; set; }
        }

        #endregion
        #region ReportSubjectRazdel5_5_1 (Групповые мероприятия)
        /// <summary>
        /// Same region, period and close properties; 5_5_1 maps to the row type
        /// ReportSubjectRazdel551.
        /// </summary>
        public class ReportSubjectRazdel5_5_1_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel551 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel5_5_1_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel5_5_1_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel551>();
            }
            public IEnumerable<ReportSubjectRazdel551> Records { get; set; }
            public ReportSubjectRazdel5_5_1_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel5_5_2 (Продвижение)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel5_5_2_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel552 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel5_5_2_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel5_5_2_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel552>();
            }
            public IEnumerable<ReportSubjectRazdel552> Records { get; set; }
            public ReportSubjectRazdel5_5_2_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel5_5_3 (Период лечения)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel5_5_3_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel553 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel5_5_3_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel5_5_3_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel553>();
            }
            public IEnumerable<ReportSubjectRazdel553> Records { get; set; }
            public ReportSubjectRazdel5_5_3_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel5_6 (Выбор и замена)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel5_6_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel56 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel5_6_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel5_6_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel56>();
            }
            public IEnumerable<ReportSubjectRazdel56> Records { get; set; }
            public ReportSubjectRazdel5_6_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel5_7 (Обоснование неиспользования группового мероприятия)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel5_7_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel57 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel5_7_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel5_7_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel57>();
            }
            public IEnumerable<ReportSubjectRazdel57> Records { get; set; }
            public ReportSubjectRazdel5_7_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel6_0 (Госуслуги)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel6_0_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Unlike the other report models, this one also carries a select list and a selected
        /// value. Only Records is initialized in the constructor, so Groups_sl is null until
        /// assigned.
        /// </summary>
        public class ReportSubjectRazdel6_0_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel6_0_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel60>();
            }
            /// <summary>
            /// A list of MVC SelectListItem entries, usable by a dropdown helper. The constructor
            /// does not create it, so a view must handle null.
            /// </summary>
            public List<SelectListItem> Groups_sl { get; set; }
            /// <summary>
            /// A plain string kept separately from the Selected flags on the items in Groups_sl.
            /// Nothing in this class keeps the two in step.
            /// </summary>
            public string Group_selected { get; set; }
            public IEnumerable<ReportSubjectRazdel60> Records { get; set; }
            public ReportSubjectRazdel6_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel6_1 (Мероприятия по реализации госуслуг)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel6_1_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel61 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel6_1_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel6_1_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel61>();
            }
            public IEnumerable<ReportSubjectRazdel61> Records { get; set; }
            public ReportSubjectRazdel6_1_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel6_2 (Работа с получателями по госуслугам)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel6_2_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel62 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel6_2_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel6_2_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel62>();
            }
            public IEnumerable<ReportSubjectRazdel62> Records { get; set; }
            public ReportSubjectRazdel6_2_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel7_0 (Реабилитация детей инвалидов) 
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel7_0_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel70 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel7_0_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel7_0_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel70>();
            }
            public IEnumerable<ReportSubjectRazdel70> Records { get; set; }
            public ReportSubjectRazdel7_0_ViewFilter Filter { get; set; }
        }
        #endregion 
        #region ReportSubjectRazdel8_0 (Затраты)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel8_0_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel80 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel8_0_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel8_0_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel80>();
            }
            public IEnumerable<ReportSubjectRazdel80> Records { get; set; }
            public ReportSubjectRazdel8_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel9_0 (Регулярные поставки)
        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel9_0_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel90 rows and starts empty.
        /// </summary>
        public class ReportSubjectRazdel9_0_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel9_0_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel90>();
            }
            public IEnumerable<ReportSubjectRazdel90> Records { get; set; }
            public ReportSubjectRazdel9_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel10_0  (Спортивные состязания)

        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel10_0_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel100 rows and starts empty. It also carries an int index
        /// that defaults to 0.
        /// </summary>
        public class ReportSubjectRazdel10_0_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel10_0_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel100>();
            }
            public IEnumerable<ReportSubjectRazdel100> Records { get; set; }
            /// <summary>
            /// A plain int with no initializer, so it reads 0 unless the caller sets it.
            /// </summary>
            public int Indexsubrazd100 { get; set; }
            public ReportSubjectRazdel10_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectRazdel10_1  (Состязания спортивные)

        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel10_1_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Records holds ReportSubjectRazdel101 rows.
        /// </summary>
        public class ReportSubjectRazdel10_1_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel10_1_ViewModel()
            {
                this.Records = new List<ReportSubjectRazdel101>();
            }
            public IEnumerable<ReportSubjectRazdel101> Records { get; set; }
            /// <summary>
            /// Declared under the same name Indexsubrazd100 as in
            /// ReportSubjectRazdel10_0_ViewModel, so a view can read it the same way from either
            /// model. It also defaults to 0.
            /// </summary>
            public int Indexsubrazd100 { get; set; }

            public ReportSubjectRazdel10_1_ViewFilter Filter { get; set; }
        }
        #endregion        
        #region ReportSubjectRazdel11_0  (Информация о специальных мероприятиях для участия )

        /// <summary>
        /// Same region, period and close properties.
        /// </summary>
        public class ReportSubjectRazdel11_0_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
            public bool Period_close { get; set; }
        }
        /// <summary>
        /// Has no Records collection; only the inherited PageInfo and a Filter that starts null.
        /// </summary>
        public class ReportSubjectRazdel11_0_ViewModel : BaseViewModel
        {
            public ReportSubjectRazdel11_0_ViewModel()
            {
            }
            public ReportSubjectRazdel11_0_ViewFilter Filter { get; set; }
        }
        #endregion
        #region ReportSubjectAll
        /// <summary>
        /// Combined subject report filter. It has the region and period ids but no Period_close
        /// flag, mirroring ReportRazdelAll_ViewFilter.
        /// </summary>
        public class ReportSubjectAll_ViewFilter : BaseViewFilter
        {
            public int Region_id { get; set; }
            public int Period_id { get; set; }
        }
        /// <summary>
        /// No Records; the constructor adds nothing beyond the base PageInfo.
        /// </summary>
        public class ReportSubjectAll_ViewModel : BaseViewModel
        {
            public ReportSubjectAll_ViewModel()
            {

            }
            public ReportSubjectAll_ViewFilter Filter { get; set; }
        }
        #endregion
        #region Ipra
        /// <summary>
        /// Criteria and sort state for the Ipra list, using the suffix 1. It has bound pairs for
        /// ages, dates, delay and the six count fields, all as strings, such as EventsCount01 and
        /// EventsCount11. Status, child flag and the disability codes are int?, where null means
        /// "not chosen".
        /// </summary>
        public class Ipra_ViewFilter : BaseViewFilter
        {
            public string Id1 { get; set; }
            public string Typeofsubmission1 { get; set; }
            public string FIO1 { get; set; }
            public string Age01 { get; set; }
            public string Age11 { get; set; }
            public string Birthdate01 { get; set; }
            public string Birthdate11 { get; set; }
            public string PersonAddress1 { get; set; }
            public string EventsCount01 { get; set; }
            public string EventsCount11 { get; set; }
            public string TsrCount01 { get; set; }
            public string TsrCount11 { get; set; }
            public string HelpCount01 { get; set; }
            public string HelpCount11 { get; set; }
            public string Enddate01 { get; set; }
            public string Enddate11 { get; set; }
            public string EventResultCount01 { get; set; }
            public string EventResultCount11 { get; set; }
            public string TsrResultCount01 { get; set; }
            public string TsrResultCount11 { get; set; }
            public string HelpResultCount01 { get; set; }
            public string HelpResultCount11 { get; set; }
            public string Delayed1 { get; set; }
            public int? Status1 { get; set; }
            public int? IsForChild1 { get; set; }
            public string Adjust1 { get; set; }
            public string Snils1 { get; set; }
            public int? Disability_groups1 { get; set; }
            public int? Disability_causes1 { get; set; }
            public string Protocolnum1 { get; set; }
            public string Protocoldate01 { get; set; }
            public string Protocoldate11 { get; set; }
            public string Delay01 { get; set; }
            public string Delay11 { get; set; }
            public string Createdate01 { get; set; }
            public string Createdate11 { get; set; }
            /// <summary>
            /// Sort settings start null. Several names do not match their criteria exactly:
            /// TsrsCount1_order pairs with TsrCount01/11, and EventsResultCount1_order with
            /// EventResultCount01/11. Name-based mapping must use these exact spellings.
            /// </summary>
            public OrderCol Id1_order { get; set; }           
            public OrderCol Fio1_order { get; set; }
            public OrderCol Typeofsubmission1_order { get; set; }
            public OrderCol Age1_order { get; set; }
            public OrderCol Birthdate1_order { get; set; }
            public OrderCol PersonAddress1_order { get; set; }
            public OrderCol EventsCount1_order { get; set; }
            public OrderCol TsrsCount1_order { get; set; }
            public OrderCol HelpCount1_order { get; set; }
            public OrderCol Delayed1_order { get; set; }
            public OrderCol EventsResultCount1_order { get; set; }
            public OrderCol TsrsResultCount1_order { get; set; }
            public OrderCol HelpResultCount1_order { get; set; }
            public OrderCol Enddate1_order { get; set; }
            public OrderCol Status1_order { get; set; }
            public OrderCol IsForChild1_order { get; set; }
            public OrderCol Adjust1_order { get; set; }
            public OrderCol Snils1_order { get; set; }
            public OrderCol Disability_groups1_order { get; set; }
            public OrderCol Disability_causes1_order { get; set; }
            /// <summary>
            /// Recipient1_order, Oiv1_order and Palliativecareneeded1_order have no criterion
            /// property in this class.
            /// </summary>
            public OrderCol Recipient1_order { get; set; }
            public OrderCol Oiv1_order { get; set; }
            public OrderCol Protocolnum1_order { get; set; }
            public OrderCol Protocoldate1_order { get; set; }
            public OrderCol Delay1_order { get; set; }
            public OrderCol Palliativecareneeded1_order { get; set; }
            public OrderCol Createdate1_order { get; set; }
        }
        /// <summary>
        /// Records holds VIpraAllTemp rows and starts empty. The same row type is used by
        /// IpraOrg_ViewModel.
        /// </summary>
        public class Ipra_ViewModel : BaseViewModel
        {
            public Ipra_ViewModel()
            {
                this.Records = new List<VIpraAllTemp>();
            }
            public IEnumerable<VIpraAllTemp> Records { get; set; }
            public Ipra_ViewFilter Filter { get; set; }
        }
        #endregion
        #region Events_groups
        /// <summary>
        /// Scoped by a single non-nullable Ipra_id, so 0 is what an unset value reads as.
        /// </summary>
        public class Event_groups_ViewFilter : BaseViewFilter
        {
            public int Ipra_id { get; set; }
        }
        /// <summary>
        /// Records holds RehabEventGroups entities and starts empty.
        /// </summary>
        public class Event_groups_ViewModel : BaseViewModel
        {
            public Event_groups_ViewModel()
            {
                this.Records = new List<RehabEventGroups>();
            }
            public IEnumerable<RehabEventGroups> Records { get; set; }
            public Event_groups_ViewFilter Filter { get; set; }
        }
        #endregion
        #region Tsrs_types
        /// <summary>
        /// Also scoped only by a non-nullable Ipra_id.
        /// </summary>
        public class Tsr_types_ViewFilter : BaseViewFilter
        {
            public int Ipra_id { get; set; }
        }
        /// <summary>
        /// Records holds Tsrtypes entities and starts empty.
        /// </summary>
        public class Tsr_types_ViewModel : BaseViewModel
        {
            public Tsr_types_ViewModel()
            {
                this.Records = new List<Tsrtypes>();
            }
            public IEnumerable<Tsrtypes> Records { get; set; }
            public Tsr_types_ViewFilter Filter { get; set; }
        }
        #endregion
        #region IpraOrg
        /// <summary>
        /// A copy of Ipra_ViewFilter's layout with the suffix 2 in place of 1. The suffix keeps the
        /// two filters' property names distinct, and it carries the same spelling mismatches
        /// between criteria and sort names.
        /// </summary>
        public class IpraOrg_ViewFilter : BaseViewFilter
        {
            public string Id2 { get; set; }
            public string Typeofsubmission2 { get; set; }
            public string FIO2 { get; set; }
            public string Age02 { get; set; }
            public string Age12 { get; set; }
            public string Birthdate02 { get; set; }
            public string Birthdate12 { get; set; }
            public string PersonAddress2 { get; set; }
            public string EventsCount02 { get; set; }
            public string EventsCount12 { get; set; }
            public string TsrCount02 { get; set; }
            public string TsrCount12 { get; set; }
            public string HelpCount02 { get; set; }
            public string HelpCount12 { get; set; }
            public string Enddate02 { get; set; }
            public string Enddate12 { get; set; }
            public string EventResultCount02 { get; set; }
            public string EventResultCount12 { get; set; }
            public string TsrResultCount02 { get; set; }
            public string TsrResultCount12 { get; set; }
            public string HelpResultCount02 { get; set; }
            public string HelpResultCount12 { get; set; }
            public string Delayed2 { get; set; }
            public int? Status2 { get; set; }
            public int? IsForChild2 { get; set; }
            public string Adjust2 { get; set; }
            public string Snils2 { get; set; }
            public int? Disability_groups2 { get; set; }
            public int? Disability_causes2 { get; set; }
            public string Protocolnum2 { get; set; }
            public string Protocoldate02 { get; set; }
            public string Protocoldate12 { get; set; }
            public string Delay02 { get; set; }
            public string Delay12 { get; set; }
            public string Createdate02 { get; set; }
            public string Createdate12 { get; set; }
            public OrderCol Id2_order { get; set; }            
            public OrderCol Fio2_order { get; set; }            
            public OrderCol Typeofsubmission2_order { get; set; }            
            public OrderCol Age2_order { get; set; }            
            public OrderCol Birthdate2_order { get; set; }            
            public OrderCol PersonAddress2_order { get; set; }            
            public OrderCol EventsCount2_order { get; set; }
            public OrderCol TsrsCount2_order { get; set; }
            public OrderCol HelpCount2_order { get; set; }
            public OrderCol Delayed2_order { get; set; }
            public OrderCol EventsResultCount2_order { get; set; }
            public OrderCol TsrsResultCount2_order { get; set; }
            public OrderCol HelpResultCount2_order { get; set; }
            public OrderCol Enddate2_order { get; set; }
            public OrderCol Status2_order { get; set; }
            public OrderCol IsForChild2_order { get; set; }
            public OrderCol Adjust2_order { get; set; }
            public OrderCol Snils2_order { get; set; }
            public OrderCol Disability_groups2_order { get; set; }
            public OrderCol Disability_causes2_order { get; set; }
            public OrderCol Recipient2_order { get; set; }
            public OrderCol Oiv2_order { get; set; }
            public OrderCol Protocolnum2_order { get; set; }
            public OrderCol Protocoldate2_order { get; set; }
            public OrderCol Delay2_order { get; set; }
            public OrderCol Palliativecareneeded2_order { get; set; }
            public OrderCol Createdate2_order { get; set; }
        }
        /// <summary>
        /// Same VIpraAllTemp row type as Ipra_ViewModel, but typed with IpraOrg_ViewFilter.
        /// </summary>
        public class IpraOrg_ViewModel : BaseViewModel
        {
            public IpraOrg_ViewModel()
            {
                this.Records = new List<VIpraAllTemp>();
            }
            public IEnumerable<VIpraAllTemp> Records { get; set; }
            public IpraOrg_ViewFilter Filter { get; set; }
        }
        #endregion
        /// <summary>
        /// Paging state shared by every view model. PageSize comes from the constructor, and the
        /// other values come from SetProps. TotalPages is computed on each read, so it tracks later
        /// changes to TotalItems or PageSize.
        /// </summary>
        public class PageInfo
        {
            public PageInfo()
            {
                // The default page size. SetProps never changes it, so TotalPages divides by 30
                // unless a caller assigns PageSize directly.
                this.PageSize = 30;
            }
            /// <summary>
            /// Defaults to 0 until SetProps runs, while BaseViewFilter.Page starts at 1, so the two
            /// differ before SetProps copies a value in.
            /// </summary>
            public int PageNumber { get; set; }
            public int PageSize { get; set; }
            /// <summary>
            /// Set by SetProps independently of PageSize. It is not used in the TotalPages
            /// calculation.
            /// </summary>
            public int CurrentPageSize { get; set; }
            public int TotalItems { get; set; }
            /// <summary>
            /// The number of pages, rounded up so that a partly filled last page still counts.
            /// </summary>
            public int TotalPages
            {
                get
                {
                    // Returns 0 when either value is 0, which also avoids dividing by zero. For
                    // example, 0 items and 30 per page give 0 pages, not 1.
                    if (TotalItems != 0 && PageSize != 0)
                    {
                        // The cast to decimal keeps the fraction: with integer division 61 / 30
                        // would give 2 and lose the last item's page.
                        decimal pageCount = (decimal)TotalItems / PageSize;
                        // Ceiling rounds up. With 61 items and 30 per page, 2.0333 becomes 3; with
                        // exactly 60 items the result is 2.0, which stays 2.
                        return (int)Math.Ceiling(pageCount);
                    }
                    return 0;
                }
            }
            public string ActionName { get; set; }
            /// <summary>
            /// Holds whatever instance SetProps passed. Because it is a class reference, later
            /// ToEnd calls on that same instance are visible here.
            /// </summary>
            public Pagination.PageLoadingTime LoadingTime { get; set; }
        }

        /// <summary>
        /// Simple stopwatch made of two timestamps. Call ToStart before the work and ToEnd after
        /// it, then read LoadingTime.
        /// </summary>
        public class PageLoadingTime
        {
            public DateTime dStart { get; set; }
            public DateTime dEnd { get; set; }
            /// <summary>
            /// The difference of the two stamps. If ToEnd was never called, dEnd is
            /// DateTime.MinValue and the result is negative; if neither was called, it is zero.
            /// </summary>
            public TimeSpan LoadingTime()
            {
                return dEnd - dStart;
            }
            /// <summary>
            /// Uses local DateTime.Now. The two stamps are only meaningful relative to each other.
            /// </summary>
            public void ToStart()
            {
                dStart = DateTime.Now;
            }
            /// <summary>
            /// Must come after ToStart for a non-negative duration; calling it again moves the end
            /// stamp.
            /// </summary>
            public void ToEnd()
            {
                dEnd = DateTime.Now;
            }

        }
        /// <summary>
        /// Common state for every filter: the page requested and two flags. Page starts at 1, while
        /// ClearFilter and Print default to false.
        /// </summary>
        public abstract class BaseViewFilter
        {
            public BaseViewFilter()
            {
                // Pages are counted from 1 here, so a new filter asks for the first page without
                // further setup.
                this.Page = 1;
            }
            public string Id { get; set; }
            public int Page { get; set; }
            public bool ClearFilter { get; set; }
            public bool Print { get; set; }
        }
        /// <summary>
        /// Base for every view model. It owns a PageInfo that exists from construction, so views
        /// can read paging data even before SetProps runs.
        /// </summary>
        public abstract class BaseViewModel
        {
            public Pagination.PageInfo PageInfo { get; set; }
            //последний день для ввода
            public DateTime DateEnd_Max { get; set; }
            /// <summary>
            /// Runs before each derived constructor, so PageInfo is already present when a subclass
            /// initializes Records.
            /// </summary>
            public BaseViewModel()
            {
                this.PageInfo = new Pagination.PageInfo();
            }
            /// <summary>
            /// Copies the result of a query into PageInfo. It does not touch PageSize, so with the
            /// default 30, SetProps(61, timer, 30, 3, name) yields TotalPages 3. The loadingTime
            /// argument is stored by reference, not copied.
            /// </summary>
            public void SetProps(
                int totalItems,
                Pagination.PageLoadingTime loadingTime,
                int currentPageSize,
                int pageNumber,
                string actionName
                )
            {
                this.PageInfo.TotalItems = totalItems;
                this.PageInfo.LoadingTime = loadingTime;
                this.PageInfo.ActionName = actionName;
                this.PageInfo.CurrentPageSize = currentPageSize;
                this.PageInfo.PageNumber = pageNumber;
            }
        }
        /// <summary>
        /// Sort direction for one column. Disabled is the first member and so equals the enum's
        /// default value 0, which is also what a failed parse produces.
        /// </summary>
        public enum TypeOrderCol
        {
            Disabled,
            Asc,
            Desc
        }

        /// <summary>
        /// Concrete sort setting used by every filter. It adds nothing to BaseOrderCol.
        /// </summary>
        public class OrderCol : BaseOrderCol { }
        public abstract class BaseOrderCol {
            /// <summary>
            /// Sets Active false and Order Disabled, which are also the values these properties
            /// would get by default.
            /// </summary>
            public BaseOrderCol()
            {
                this.Active = false;
                this.Order = Pagination.TypeOrderCol.Disabled;
            }
            public bool Active { get; set; }
            public TypeOrderCol Order { get; set; }
        }
        /// <summary>
        /// Reads and writes string values in the ASP.NET Core session, prefixing every key it
        /// builds, so different screens can keep their own values apart. Set removes the key when
        /// given null or false. Get, GetBool, GetIntNull and GetTypeOrder treat a missing key as
        /// null, false, null and Disabled respectively.
        /// </summary>
        public class WorkSession
        {
            /// <summary>
            /// Both context and prefix are private auto-properties set only in the constructor.
            /// Each call reaches the session through _context.Session, which ASP.NET Core makes
            /// available only when session support is configured.
            /// </summary>
            HttpContext _context { get; set; }
            string _prefix { get; set; }
            /// <summary>
            /// Accepts the arguments as given, without any checks. A null prefix concatenates like
            /// an empty one, so keys would be used unprefixed.
            /// </summary>
            public WorkSession(
                HttpContext context,
                string prefix
                )
            {
                _context = context;
                _prefix = prefix;
            }
            /// <summary>
            /// Plain concatenation: prefix "ev_" and name "Page" give the key "ev_Page". Set and
            /// the Get methods use this, but ClearFilter does not.
            /// </summary>
            string AddPrefix(string name)
            {
                return _prefix + name;
            }
            public string GetPrefix()
            {
                return _prefix;
            }
            /// <summary>
            /// Removes every session key that begins with the given argument, not with the stored
            /// prefix. Callers that want to clear this instance's keys must pass GetPrefix(). Keys
            /// are matched with String.StartsWith(string), which compares using the current
            /// culture.
            /// </summary>
            public void ClearFilter(string prefix)
            {
                var keys = _context.Session.Keys.Where(x => x.StartsWith(prefix));
                foreach (var key in keys)
                {
                    _context.Session.Remove(key);
                }
            }
            /// <summary>
            /// A null value removes the key instead of storing it, so Get later returns null for
            /// it. An empty string is stored as is.
            /// </summary>
            public void Set(string name, string value)
            {
                name = AddPrefix(name);
                if (value!=null)
                {
                    _context.Session.SetString(name, value);
                }
                else
                {
                    _context.Session.Remove(name);
                }
            }
            /// <summary>
            /// Non-null numbers are stored as their ToString text, for example 12 becomes "12",
            /// which GetIntNull parses back. Null removes the key.
            /// </summary>
            public void Set(string name, int? value)
            {
                name = AddPrefix(name);
                if (value != null)
                {
                    _context.Session.SetString(name, value.ToString());
                }
                else
                {
                    _context.Session.Remove(name);
                }
            }
            /// <summary>
            /// Only true is stored, as "1"; false removes the key. GetBool therefore tests only
            /// whether the key is present.
            /// </summary>
            public void Set(string name, bool value)
            {
                name = AddPrefix(name);
                if (value)
                {
                    _context.Session.SetString(name, "1");
                }
                else
                {
                    _context.Session.Remove(name);
                }
            }
            /// <summary>
            /// Returns the stored string, or null when the key is absent.
            /// </summary>
            public string Get(string name)
            {
                name = AddPrefix(name);
                return _context.Session.GetString(name);
            }
            /// <summary>
            /// Checks presence only: any stored text under the key, including "0", reads as true.
            /// Only a missing key gives false.
            /// </summary>
            public bool GetBool(string name)
            {
                name = AddPrefix(name);
                if (_context.Session.GetString(name) == null) { return false; }
                return true;
            }
            /// <summary>
            /// Returns null for a missing key. Otherwise it parses the stored text with
            /// Int32.Parse, which throws if the same key was filled through the string overload
            /// with non-numeric text.
            /// </summary>
            public int? GetIntNull(string name)
            {
                name = AddPrefix(name);
                if (_context.Session.GetString(name) != null)
                {
                    return Int32.Parse(_context.Session.GetString(name));
                }
                return null;
            }
            /// <summary>
            /// Builds a fresh OrderCol from the stored text. The result is never null, and Active
            /// is true exactly when the parsed direction is not Disabled.
            /// </summary>
            public OrderCol GetTypeOrder(string name)
            {
                name = AddPrefix(name);
                Pagination.TypeOrderCol typeOrder;
                // The parse result is ignored. On a missing key or unrecognized text, TryParse
                // sets typeOrder to the default, Disabled. Matching is case-sensitive, so "Asc"
                // works and "asc" does not. Numeric text also parses, so "2" yields Desc.
                Enum.TryParse(_context.Session.GetString(name), out typeOrder);
                OrderCol ret = new OrderCol();
                // Disabled, which includes a failed parse, gives an inactive column. Any other
                // value, even a number outside the named members, is marked active with that
                // value.
                if (typeOrder == Pagination.TypeOrderCol.Disabled)
                {
                    ret.Active = false;
                    ret.Order = typeOrder;
                }
                else
                {
                    ret.Active = true;
                    ret.Order = typeOrder;
                }
                return ret;
            }
        }

        #region Uploaded_filesFile
        /// <summary>
        /// Criteria and sort state for the uploaded-file list. It uses the suffix 5, as
        /// Helps_ViewFilter does, and shares the names Id5, Createdate05, Createdate15, Id5_order
        /// and Createdate5_order with it. If both are kept through WorkSession, only different
        /// prefixes keep their keys apart.
        /// </summary>
        public class Uploaded_files_ViewFilter : BaseViewFilter
        {
            public string Id5 { get; set; }
            /// <summary>
            /// Nullable, so null means no value was chosen, unlike the string criteria beside it.
            /// </summary>
            public int? Tuser5 { get; set; }
            public string FileName5 { get; set; }
            public string FileExt5 { get; set; }
            public string Log5 { get; set; }
            public string Createdate05 { get; set; }
            public string Createdate15 { get; set; }
            /// <summary>
            /// Sort settings start null, as in the other filters. Each criterion here has exactly
            /// one matching sort entry.
            /// </summary>
            public OrderCol Id5_order { get; set; }
            public OrderCol Tuser5_order { get; set; }
            public OrderCol FileName5_order { get; set; }
            public OrderCol FileExt5_order { get; set; }
            public OrderCol Log5_order { get; set; }
            public OrderCol Createdate5_order { get; set; }
        }
        /// <summary>
        /// Records holds VXmlTmpAll rows and starts empty; Filter is left null.
        /// </summary>
        public class Uploaded_files_ViewModel : BaseViewModel
        {
            public Uploaded_files_ViewModel()
            {
                this.Records = new List<VXmlTmpAll>();
            }
            public IEnumerable<VXmlTmpAll> Records { get; set; }
            public Uploaded_files_ViewFilter Filter { get; set; }
        }
        #endregion //Uploaded_filesFile
        #region Log_files
        /// <summary>
        /// Scoped by a single non-nullable Pid, so an unset value reads as 0.
        /// </summary>
        public class Log_files_ViewFilter : BaseViewFilter
        {
            public int Pid { get; set; }
            
        }
        /// <summary>
        /// Records holds Inp2022 rows and starts empty; Filter is left null until assigned.
        /// </summary>
        public class Log_files_ViewModel : BaseViewModel
        {
            public Log_files_ViewModel()
            {
                this.Records = new List<Inp2022>();
            }
            public IEnumerable<Inp2022> Records { get; set; }
            public Log_files_ViewFilter Filter { get; set; }
        }
        #endregion //Log_files
    }
}
