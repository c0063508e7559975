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
            var t = configuration.GetValue<string>("ReportDir");
            ReportPath = Environment.WebRootPath + @"/reports/" + t + "/";
        }

        public string GetReportPath(string nameTemplate)
        {
            return ReportPath + nameTemplate;
        }
        #endregion


        public static string DialogMessage = @"~/Views/DialogMessages/Dialog.cshtml";
    }
}
