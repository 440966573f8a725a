/*
 * An empty class that has only a parameterless constructor and holds no state.
 */
namespace zAngA
{
    class CodeStore
    {
        public CodeStore()
        {
        }
    }
}
