/*
 * Builds report template file paths under the web root from the ReportDir setting, and holds the
 * view path used for dialog messages.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using System;

namespace ipra.Models
{
    public class Paths
    {
        #region Пути

        private string ReportPath { get; set; }
        public Paths(IWebHostEnvironment Environment, IConfiguration configuration)
        {
            var reportDir = configuration.GetValue<string>("ReportDir");
            // With ReportDir "x", GetReportPath("a.xlsx") returns WebRootPath +
            // "/reports/x/a.xlsx".
            ReportPath = Environment.WebRootPath + @"/reports/" + reportDir + "/";
        }

        public string GetReportPath(string nameTemplate)
        {
            return ReportPath + nameTemplate;
        }
        #endregion


        public static string DialogMessage = @"~/Views/DialogMessages/Dialog.cshtml";
    }
}
