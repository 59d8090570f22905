/*
 * Declares the data access that every repository interface here extends. Each method takes the
 * entity type as a type argument, so one implementation can serve any class-typed entity.
 */
using System;
using System.Collections.Generic;    //for types
using System.Linq;                   //for IQueryable
using System.Linq.Expressions;       //for Expression


namespace JALNORIO.Data_Layer.GenericReposiotry
{
    public interface IGenericRepository 
    {
        List<TEntity> GetAll<TEntity>() where TEntity : class;
        IQueryable<TEntity> FindBy<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : class;
        /// <summary>
        /// Unlike FindBy, this returns the non-generic IQueryable, so callers lose the element
        /// type.
        /// </summary>
        IQueryable FindAllBy<TEntity>(Expression<Func<TEntity, bool>> predicate) where TEntity : class;
        void Refresh<TEntity>(TEntity entity) where TEntity : class;
        TEntity GetSingleRowById<TEntity>(int id) where TEntity : class;
        /// <summary>
        /// Add, Delete and Edit each return a bool rather than the entity.
        /// </summary>
        bool Add<TEntity>(TEntity entity) where TEntity : class;
        bool Delete<TEntity>(int id) where TEntity : class;
        bool Edit<TEntity>(TEntity entity) where TEntity : class;
    }
}
