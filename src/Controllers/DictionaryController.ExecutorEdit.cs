/*
 * Lets an administrator view, create, change and delete executor records through partial-view
 * dialogs. The GET edit action loads or pre-fills a record and fills the ViewBag lookup lists. The
 * POST action checks the form, saves the executor, replaces its kind rows and then calls
 * Executor_reports_unchecked_kinds_clear to delete report rows for kinds that are no longer
 * checked. Report_executor_exists runs a database function to tell the edit form whether reports
 * already exist. Every outcome is sent back as a DialogMessage partial, except the edit form
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;

namespace ipra.Controllers
{
    public partial class DictionaryController : Controller
    {
        [HttpGet]
        public IActionResult DicExecutor_edit(int? id, int? current_top_level)
        {
            Models.DicExecutors model = new Models.DicExecutors();
            // Only a positive id loads a stored record; a null or zero id keeps the empty model,
            // which is treated as a new record.
            if (id != null && id > 0)
            {
                model = _db.DicExecutors.Where(x => x.Id == id).FirstOrDefault();
                // An unknown id ends the request with an EditNothing dialog, and the page is not
                // reloaded.
                if (model == null)
                    return PartialView(Models.Paths.DialogMessage, new Models.DialogMessage(Models.DialogMessage.TypeMessage.EditNothing, Models.DialogMessage.Reload.No));
                model.Is_reports_exists = Report_executor_exists(model.Id);
            }

            // Only department records are offered as parents, and the record's own Id is left out
            // so it cannot be picked as its own parent.
            SelectList select_upper_level = new SelectList(_db.DicExecutors.Where(x => x.IsDepartment == true).Where(x => x.Id != model.Id), "Id", "Name");
            SelectList select_regions = new SelectList(_db.DicRegions, "Id", "Name");
            SelectList select_forms = new SelectList(_db.DicPropertyForms, "Id", "Name");
            SelectList select_formorgs = new SelectList(_db.DicPropertyFormOrgs, "Id", "Name");
            SelectList select_orgs_kinds = new SelectList(_db.DicSocProtectOrganizationKinds, "Id", "Name");
            SelectList select_education_orgs_kinds = new SelectList(_db.DicEducationOrganizationKinds, "Id", "Name");
            SelectList select_sport_orgs_kinds = new SelectList(_db.DicSportOrganizationKinds, "Id", "Name");
            SelectList select_period = new SelectList(_db.AccountingPeriods, "Id", "Code");
            ViewBag.Regions = select_regions;
            ViewBag.Executors = select_upper_level;
            ViewBag.Propertyforms = select_forms;
            ViewBag.Propertyformorgs = select_formorgs;
            ViewBag.Socprotectorgkinds = select_orgs_kinds;
            ViewBag.Educationorgkinds = select_education_orgs_kinds;
            ViewBag.Sportorgkinds = select_sport_orgs_kinds;
            ViewBag.Accountingperiods = select_period;

            // Turns the stored kind rows into the array of checked kind ids that the form's
            // checkboxes bind to.
            model.Orgs_kinds_checked = model.DicExecutorKinds.Select(x => x.Organizationkind).ToArray();

            // For a new record opened under a parent, the parent's values become the defaults. For
            // example, id null and current_top_level 5 give Pid 5 plus record 5's region, property
            // forms and department flag.
            if (id.GetValueOrDefault() == 0 && current_top_level.HasValue)
            {
                Models.DicExecutors current_level = _db.DicExecutors.Where(x => x.Id == current_top_level).FirstOrDefault();
                if (current_level != null)
                {
                    model.Pid = current_level.Id;
                    model.Region = current_level.Region;
                    model.Propertyform = current_level.Propertyform;
                    model.Propertyformorg = current_level.Propertyformorg;
                    model.IsDepartment = current_level.IsDepartment;
                }
            }

            return PartialView("DicExecutors/DicExecutor_edit", model);
        }

        [HttpPost]
        public IActionResult DicExecutor_edit(Models.DicExecutors model)
        {
            // Property forms 1, 2, 3 and 6 need at least one organization kind; other forms, or no
            // form, may be saved with none checked.
            if (model.Propertyform.HasValue)
            {
                if (new List<int>() { 1, 2, 3, 6 }.Contains(model.Propertyform.Value))
                {
                    if (model.Orgs_kinds_checked.Length==0)
                    {
                        ModelState.AddModelError("Orgs_kinds_checked", "Необходимо выбрать вид");
                    }
                }
            }

            // Every executor must have a parent organization.
            if (!model.Pid.HasValue)
            {
                ModelState.AddModelError("Pid", "Необходимо выбрать вышестоящую организацию");
            }

            if (ModelState.IsValid)
            {
                // A non-zero Id means an update: the posted object is attached as modified, and
                // all of its old kind rows are queued for deletion so the checked set below can
                // replace them.
                if (model.Id != 0)
                {
                    _db.Entry(model).State = EntityState.Modified;
                    var exec_kinds_to_remove = _db.DicExecutorKinds.Where(x => x.Pid == model.Id).ToList();
                    if (exec_kinds_to_remove.Count > 0)
                    {
                        _db.DicExecutorKinds.RemoveRange(exec_kinds_to_remove);
                    }
                }
                else
                {
                    _db.DicExecutors.Add(model);
                }

                try
                {
                    // This first save writes the executor and the kind deletions. For a new record
                    // it also assigns model.Id, which the new kind rows need as their Pid, so it
                    // has to come before they are built.
                    _db.SaveChanges();

                    List<Models.DicExecutorKinds> _kinds = new List<Models.DicExecutorKinds>();
                    foreach (var _kind in model.Orgs_kinds_checked)
                    {
                        // Every new kind row takes the executor's single current property form, so
                        // the kinds passed on below all share one form.
                        Models.DicExecutorKinds add = new Models.DicExecutorKinds() { Pid = model.Id, Propertyform = model.Propertyform.Value, Organizationkind = _kind};
                        _kinds.Add(add);
                    }

                    // The executor is tracked by the context, so setting this collection makes the
                    // next save insert the new rows.
                    model.DicExecutorKinds = _kinds;

                    try
                    {
                        _db.SaveChanges();
                        // Runs only after the new kind rows are saved. Because they all share one
                        // form, the report sections for the other forms get empty kind lists, and
                        // all of this executor's rows in those sections are deleted.
                        Executor_reports_unchecked_kinds_clear(_kinds, model.Id);
                    }
                    catch (Exception)
                    {
                        return PartialView(Models.Paths.DialogMessage, new Models.DialogMessage(Models.DialogMessage.TypeMessage.EditFailure, Models.DialogMessage.Reload.No));
                    }
                    
                }
                catch (Exception)
                {
                    // A failure in the first save returns EditFailure; by then the executor and
                    // the kind changes have not been written.
                    return PartialView(Models.Paths.DialogMessage, new Models.DialogMessage(Models.DialogMessage.TypeMessage.EditFailure, Models.DialogMessage.Reload.No));
                }

                return PartialView(Models.Paths.DialogMessage, new Models.DialogMessage(Models.DialogMessage.TypeMessage.EditOk, Models.DialogMessage.Reload.Yes));
            }

            // When validation fails, the lookup lists are rebuilt as in the GET action, and the
            // form is shown again with the posted values and the model-state errors.
            SelectList select_upper_level = new SelectList(_db.DicExecutors.Where(x => x.IsDepartment == true).Where(x => x.Id != model.Id), "Id", "Name");
            SelectList select_regions = new SelectList(_db.DicRegions, "Id", "Name");
            SelectList select_forms = new SelectList(_db.DicPropertyForms, "Id", "Name");
            SelectList select_formorgs = new SelectList(_db.DicPropertyFormOrgs, "Id", "Name");
            SelectList select_orgs_kinds = new SelectList(_db.DicSocProtectOrganizationKinds, "Id", "Name");
            SelectList select_education_orgs_kinds = new SelectList(_db.DicEducationOrganizationKinds, "Id", "Name");
            SelectList select_sport_orgs_kinds = new SelectList(_db.DicSportOrganizationKinds, "Id", "Name");
            ViewBag.Regions = select_regions;
            ViewBag.Executors = select_upper_level;
            ViewBag.Propertyforms = select_forms;
            ViewBag.Propertyformorgs = select_formorgs;
            ViewBag.Socprotectorgkinds = select_orgs_kinds;
            ViewBag.Educationorgkinds = select_education_orgs_kinds;
            ViewBag.Sportorgkinds = select_sport_orgs_kinds;
            ViewBag.Accountingperiods = new SelectList(_db.AccountingPeriods, "Id", "Code");
            return PartialView("DicExecutors/DicExecutor_edit", model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DicExecutor_remove(int id)
        {
            // A missing id skips deletion and still returns RemoveOk with a reload.
            Models.DicExecutors model = _db.DicExecutors.Find(id);
            if (model != null)
            {
                _db.DicExecutors.Remove(model);
                try
                {
                    _db.SaveChanges();
                }
                catch (DbUpdateException)
                {
                    // Only a database update error is caught here and turned into a RemoveFailure
                    // dialog.
                    return PartialView(Models.Paths.DialogMessage, new Models.DialogMessage(Models.DialogMessage.TypeMessage.RemoveFailure, Models.DialogMessage.Reload.No));
                }
            }

            return PartialView(Models.Paths.DialogMessage, new Models.DialogMessage(Models.DialogMessage.TypeMessage.RemoveOk, Models.DialogMessage.Reload.Yes));
        }

        public IActionResult Check_period(int period_id)
        {
            // A period that is marked closed yields a Period_is_close dialog. An open or unknown
            // period id returns null, so the caller gets no dialog.
            if (_db.AccountingPeriods.Where(x => x.Id == period_id).Where(x => x.IsClose == true).Any())
            {
                return PartialView(Models.Paths.DialogMessage, new Models.DialogMessage(Models.DialogMessage.TypeMessage.Period_is_close, Models.DialogMessage.Reload.No));
            }
            return null;
        }

        public bool Report_executor_exists(int executor_id)
        {
            //create out param
            Npgsql.NpgsqlParameter[] _param = new Npgsql.NpgsqlParameter[]
            {
                new Npgsql.NpgsqlParameter() { ParameterName = "@in_val", Direction = System.Data.ParameterDirection.Input, Value = executor_id },
                new Npgsql.NpgsqlParameter() { ParameterName = "@out_val", Direction = System.Data.ParameterDirection.Output }
            };

            // Runs report_executor_exists with the executor id as @in_val, and the output
            // parameter is then read for the answer.
            _db.Database.ExecuteSqlRaw("select report_executor_exists(@in_val)", _param);

            // The output value is cast to int; only a value of exactly 1 counts as reports
            // existing.
            if ((int)_param.Where(x => x.Direction == System.Data.ParameterDirection.Output).FirstOrDefault().Value != 1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        // удаление строк отчетов организации по видам, с которых снята отметка
        public void Executor_reports_unchecked_kinds_clear(List<Models.DicExecutorKinds> kinds, int executor)
        {
            // Picks the checked kind ids for one property form from the given rows.
            int[] Checked(int form) => kinds.Where(x => x.Propertyform == form).Select(x => x.Organizationkind).ToArray();
            // Forms 1, 2, 3, 5 and 6 each map to one report section; form 4 has no section here.
            int[] med = Checked(1), soc = Checked(2), edu = Checked(3), cult = Checked(5), sport = Checked(6);
            // Deletes this executor's rows whose kind is not in the checked list for that
            // section's form. For example, with soc = [4, 7], a ReportRazdel31 row of kind 9 is
            // removed while rows of kinds 4 and 7 stay. An empty list removes every row of that
            // section for the executor.
            _db.ReportRazdel3.RemoveRange(_db.ReportRazdel3.Where(x => x.Executor == executor && !med.Contains(x.Medicalorganizationkind)));
            _db.ReportRazdel31.RemoveRange(_db.ReportRazdel31.Where(x => x.Executor == executor && !soc.Contains(x.Socprotectorganizationkind)));
            _db.ReportRazdel32.RemoveRange(_db.ReportRazdel32.Where(x => x.Executor == executor && !edu.Contains(x.Educationorganizationkind)));
            _db.ReportRazdel34.RemoveRange(_db.ReportRazdel34.Where(x => x.Executor == executor && !cult.Contains(x.Cultureorganizationkind)));
            _db.ReportRazdel35.RemoveRange(_db.ReportRazdel35.Where(x => x.Executor == executor && !sport.Contains(x.Sportorganizationkind)));
            // Saves immediately, so the deletions are written separately from the caller's earlier
            // saves.
            _db.SaveChanges();
        }
    }
}
