using Owf.Controls;
namespace zAngA
{
    class CodeStore
    {
        public CodeStore()
        {
        }
    }
}
