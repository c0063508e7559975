/*
 * Describes a named event with a short name, carrying a Typeid key and a virtual Type navigation
 * to an RhbType.
 */
namespace ipra.Models
{
    public class RhbEvnt
    {
        public int Id { get; set; }
        public int Typeid { get; set; }
        public string Name { get; set; }
        public string Shname { get; set; }

        public virtual RhbType Type { get; set; }
    }
}
