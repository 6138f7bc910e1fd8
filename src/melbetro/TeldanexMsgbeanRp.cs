/*
 * Pairs an integer code with a result payload of any type.
 */
namespace melbetro
{
    public class TeldanexMsgBeanRp<T>
    {
        public int code;
        public T result;
    }
}
