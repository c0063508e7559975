using System;
using System.Collections.Generic;

namespace ipra.Models
{
    /// <summary>
    /// Раздел отчёта организации для общей разметки ReportRazdel__table:
    /// строки раздела (type 0) с наименованием пункта; графы – свойства модели редактора (EditModel),
    /// кроме Id, Executor, Accountingperiod и ссылки на пункт.
    /// </summary>
    public class OrgReportTable
    {
        public OrgReportTable(string section, string title, Type editModel, int executor_id, int period_id, bool period_close)
        {
            Section = section; Title = title; EditModel = editModel;
            Executor_id = executor_id; Period_id = period_id; Period_close = period_close;
        }
        /// <summary>Номер раздела в именах действий: "3_1" – ReportRazdel3_1_edit, выгрузка ReportRazdel31</summary>
        public string Section { get; }
        public string Title { get; }
        public Type EditModel { get; }
        public int Executor_id { get; }
        public int Period_id { get; }
        public bool Period_close { get; }
        /// <summary>Графы, которые считаются по ИПРА (только чтение)</summary>
        public string[] Computed { get; set; } = Array.Empty<string>();
        public List<(object Row, string Name)> Rows { get; set; } = new();
    }
}
