using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;

namespace ipra.Models
{
    public class Subject_reports_model
    {
        /// <summary>
        /// Отчетный период период
        /// </summary>
        public int Lastaccountingperiod { get; set; }

        public string Report_selected { get; set; }

        /// <summary>
        /// Список отчетных периодов
        /// </summary>
        public SelectList Accountingperiods_sl { get; set; }

        /// <summary>
        /// Список кнопок для форм отчетов;
        /// </summary>
        public List<SelectListItem> Reports_sl { get; set; }

        public int Region_id { get; set; }

        /// <summary>
        /// Список регионов РФ
        /// </summary>
        public SelectList Regions_sl { get; set; }
    }
}
