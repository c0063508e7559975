/*
 * Turns a date filter string into separate day, month and year numbers. The layout is chosen by
 * the length of the string alone. Any part the input does not contain is left at zero in the
 * returned result.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Linq;

namespace ipra.Models
{
    public class DateFilterHelperResult
    {
        public int Day { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
    }
    public class DateFilterHelper
    {
        /// <summary>
        /// Разбор строки с датами разной длины
        /// </summary>
        /// <param name="filter_date"></param>
        /// <returns></returns>
        public static DateFilterHelperResult Date_parse(string filter_date)
        {

            // Trimming first means padded input such as " 2019 " is measured as length 4 and
            // parsed as a year.
            filter_date = filter_date.Trim();
            var result = new DateFilterHelperResult();
            //только день: ДД
            //только год: ХХХХ
            //месяц и год: ХХ.ХХХХ
            //полная дата: ДД.ММ.ХХХХ
            int len = filter_date.Length;
            // Only the length is checked, not the separators. Any length other than 2, 4, 7 or 10
            // falls to default and returns all three fields as 0.
            switch (len)
            {
                case 2: //01,09,11
                    result.Day = Convert.ToInt32(filter_date);
                    break;
                case 4: //2019,2020
                    result.Year = Convert.ToInt32(filter_date);
                    break;
                case 7: //01.2019
                    // For "01.2019", Split('.') gives [1, 2019], so Month is 1 and Year is 2019. A
                    // non-numeric part makes int.Parse throw.
                    int[] monthYear = filter_date.Split('.').Select(int.Parse).ToArray();
                    result.Month = monthYear[0];
                    result.Year = monthYear[1];
                    break;
                case 10: //01.01.2019
                    int[] dt = filter_date.Split('.').Select(int.Parse).ToArray();

                    result.Day = dt[0];
                    result.Month = dt[1];
                    result.Year = dt[2];
                    break;
                default:
                    break;
            }

            return result;
        }
    }
}
