/*
 * Holds admin login validation rules: UserName and Password are both required, each with its own
 * message when left empty.
 */
using System.Web;

namespace SyreBex.Models
{
    public class ValidationForAdmin
    {
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Must Enter UserName")]
        public string UserName { get; set; }
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Must Enter Password")]
        public string Password { get; set; }
    }
}
