/*
 * Groups a Propertyform value, checked ids and untyped records; the constructor sets Checked_ids
 * to an empty array rather than null.
 */
using System.Collections.Generic;

namespace ipra.Models
{
    public class Orgs_kinds_model
    {
        public int Propertyform { get; set; }

        public int[] Checked_ids { get; set; }

        public IEnumerable<object> Records { get; set; }

        public Orgs_kinds_model()
        {
            Checked_ids = new int[] { };
        }
    }
}
