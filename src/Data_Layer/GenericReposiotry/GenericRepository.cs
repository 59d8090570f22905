using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace JALNORIO.Data_Layer.GenericReposiotry
{
    /// <summary>
    /// The generic access of every repository, on a context of its own. A row read by
    /// GetSingleRowById, added, edited or deleted is not left tracked, so an edited copy of it can
    /// be saved, and a failed save leaves the context usable.
    /// </summary>
    public class GenericRepository<TContext> : IGenericRepository where TContext : DbContext, new()
    {
        private readonly TContext _entities = new TContext();

        public List<TEntity> GetAll<TEntity>() where TEntity : class
        {
            return _entities.Set<TEntity>().AsNoTracking().ToList();
        }

        public IQueryable<TEntity> FindBy<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : class
        {
            return _entities.Set<TEntity>().Where(predicate);
        }

        public IQueryable FindAllBy<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : class
        {
            return FindBy(predicate);
        }

        public void Refresh<TEntity>(TEntity entity) where TEntity : class
        {
            _entities.Entry(entity).Reload();
        }

        public TEntity GetSingleRowById<TEntity>(int id) where TEntity : class
        {
            var entity = _entities.Set<TEntity>().Find(id);
            if (entity != null)
            {
                _entities.Entry(entity).State = EntityState.Detached;
            }
            return entity;
        }

        public bool Add<TEntity>(TEntity entity) where TEntity : class
        {
            return Save(entity, EntityState.Added);
        }

        public bool Delete<TEntity>(int id) where TEntity : class
        {
            var entity = GetSingleRowById<TEntity>(id);
            return entity != null && Save(entity, EntityState.Deleted);
        }

        public bool Edit<TEntity>(TEntity entity) where TEntity : class
        {
            return Save(entity, EntityState.Modified);
        }

        private bool Save<TEntity>(TEntity entity, EntityState state) where TEntity : class
        {
            try
            {
                _entities.Entry(entity).State = state;
                _entities.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                _entities.Entry(entity).State = EntityState.Detached;
            }
        }
    }
}
