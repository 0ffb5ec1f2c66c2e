/*
 * Holds item validation rules: only PizzaName is required, while price may be null and the image
 * path is unchecked.
 */
using System;
using System.Web;

namespace SyreBex.Models
{
    public class ValidationForItem
    {
        public int Id { get; set; }

        [System.ComponentModel.DataAnnotations.Required(ErrorMessage="Must Enter Pizza Name")]
        public string PizzaName { get; set; }
        public Nullable<int> PizzaPrice { get; set; }
        public string ImagePath { get; set; }
    }
}
