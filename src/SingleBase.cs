/// <summary>
/// Creates one shared T on the first Instance call and returns it afterwards.
/// </summary>
public class SingleBase<T> where T : SingleBase<T>,new()
{
    private static T instance;

    public static T Instance()
    {
        if (instance == null)
        {
            instance = new T();
        }
        return instance;
    }

    public virtual void Dispose()
    {

    }
}
