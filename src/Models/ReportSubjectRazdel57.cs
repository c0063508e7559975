/*
 * Entity class holding, per region, accounting period and kind of sport organisation, how many
 * organisations serve disabled adults, disabled children, or both groups at once. Each int key is
 * paired with a virtual navigation property that can carry the related lookup row once it is
 * loaded. Display names give the form labels, and Column names give the table columns. Required on
 * int, short and DateTime members never rejects a value, because these types cannot be null, so a
 * zero passes validation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace ipra.Models
{
    /// <summary>
    /// Информация о предоставлении организациями, осуществляющими спортивную подготовку, услуг (мероприятий) в сфере физической культуры и спорта лицам с ограниченными возможностями здоровья и инвалидам
    /// </summary>
    public class ReportSubjectRazdel57
    {        

        /// <summary>
        /// Row key. An int that was never set is 0, and Required still accepts it.
        /// </summary>
        [Display(Name = "Код")]
        [Column("id")]
        [Required]
        public int Id { get; set; }

        [Display(Name = "Пользователь модификации")]
        [Column("modifyuser")]
        [Required]
        public int Modifyuser { get; set; }

        [Display(Name = "Дата модификации")]
        [Column("modifydate")]
        [Required]
        public DateTime Modifydate { get; set; }

        /// <summary>
        /// Key of the accounting period. AccountingperiodNavigation carries the same period when it
        /// is loaded.
        /// </summary>
        [Display(Name = "Учетный период")]
        [Column("accountingperiod")]
        [Required]
        public int Accountingperiod { get; set; }

        /// <summary>
        /// The label defines 0 as a record for writing and 1 for reading. A short allows other
        /// values, and nothing here restricts them.
        /// </summary>
        [Display(Name = "Тип: 0 - запись, 1 - чтение")]
        [Column("type")]
        [Required]
        public short Type { get; set; }

        [Display(Name = "Регион")]
        [Column("region")]
        [Required]
        public int Region { get; set; }

        /// <summary>
        /// The column name starts with a capital letter while the others are lower case, so a
        /// database that compares quoted names by case needs this exact spelling.
        /// </summary>
        [Display(Name = "Вид спортивной организации")]
        [Column("Sportorganizationkind")]
        [Required]
        public int Sportorganizationkind { get; set; }

        [Display(Name = "Организации, предоставляющие услуги (мероприятия) в сфере физической культуры и спорта: инвалидам в возрасте 18 лет и старше")]
        [Column("cnt_adult")]
        [Required]
        public int CntAdult { get; set; }

        [Display(Name = "Организации, предоставляющие услуги (мероприятия) в сфере физической культуры и спорта: детям-инвалидам")]
        [Column("cnt_child")]
        [Required]
        public int CntChild { get; set; }


        /// <summary>
        /// Organisations that serve both groups at once. Nothing here ties this count to CntAdult
        /// or CntChild, so any sum or overlap check is left to the code that reads these rows.
        /// </summary>
        [Display(Name = "Организации, предоставляющие услуги (мероприятия) в сфере физической культуры и спорта: одновременно инвалидам  в возрасте 18 лет и старше и детям-инвалидам")]
        [Column("cnt_all")]
        [Required]        
        public int CntAll { get; set; }

        /// <summary>
        /// Virtual, so an Entity Framework proxy can override it. It holds null unless the related
        /// row has been loaded.
        /// </summary>
        public virtual AccountingPeriods AccountingperiodNavigation { get; set; }

        public virtual DicUsers ModifyuserNavigation { get; set; }

        public virtual DicRegions RegionNavigation { get; set; }

        /// <summary>
        /// Lookup row for the sport organisation kind whose key sits in Sportorganizationkind.
        /// </summary>
        public virtual DicSportOrganizationKinds SportorganizationkindNavigation { get; set; }
    }
}
