/*
 * Admin account record whose validation attributes come from ValidationForAdmin through
 * MetadataType.
 */
using System.ComponentModel.DataAnnotations;

namespace SyreBex.Models
{
    [MetadataType(typeof(ValidationForAdmin))]
    public class Admin
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
