/*
 * Bundles a student view model and a registration model into one object.
 */
using System.Web;

namespace JALNORIO.Models
{
    public class UserDetails
    {
        public StudentAttributes StudentViewModel { get; set; }
        public RegisterModel RegisterViewModel { get; set; }
    }

   
}
