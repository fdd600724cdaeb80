using System.Collections.Generic;

namespace JalvoFen.Repository.Repositories.Interfaces
{
    /// <summary>Gives the items for a category id; -1 asks for those of no particular category.</summary>
    public interface IRepositoryGetForCategory<T>
    {
        IEnumerable<T> GetForCatagory(int categoryId);
    }
}
