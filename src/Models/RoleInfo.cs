/*
 * Maps a role name to its integer key, RoleId.
 */
namespace JALNORIO.Models
{
    using System.ComponentModel.DataAnnotations;

    public class RoleInfo
    {
        [Key]
        public int RoleId { get; set; }
        public string RoleName { get; set; }
    }
}
