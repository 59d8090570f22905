using JALNORIO.Data_Layer.GenericReposiotry;

namespace JALNORIO.Data_Layer.DepartmentReposiotry
{
    /// <summary>
    /// Departments need only the generic access.
    /// </summary>
    public interface IDepartmentRepository : IGenericRepository
    {
    }
}
