using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;

namespace JALNORIO.Data_Layer.DepartmentReposiotry
{
    public class DepartmentRepository : GenericRepository<DefaultConnection>, IDepartmentRepository
    {
    }
}
