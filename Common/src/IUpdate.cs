/*
 * Generic contract for types that update themselves from a value of T.
 */
namespace ZenmeMex.Common
{
    public interface IUpdate<T>
    {
        void Update(T t);
    }
}
