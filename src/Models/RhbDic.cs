/*
 * A plain record with an id, a name and a short name, and no attributes or navigation properties.
 */
namespace ipra.Models
{
    public class RhbDic
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Shname { get; set; }
    }
}
