/*
 * Holds one record as public auto-properties without logic, keeping raw content as a byte array in
 * XmlDataField next to its FileName and FileExt.
 */
using System;

namespace ipra.Models
{
    public class VXmlTmpAll
    {
        public int Id { get; set; }

        public int? Pid { get; set; }

        public short? Type { get; set; }

        public string TypeStr { get; set; }

        public int? Tuser { get; set; }

        public string Username { get; set; }

        public string Fullname { get; set; }

        public DateTime? Createdate { get; set; }

        public string FileName { get; set; }

        public string FileExt { get; set; }

        public byte[] XmlDataField { get; set; }

        public string Log { get; set; }
    }
}
