/*
 * Holds a single untyped property, SelectedExpander, that callers set and read freely.
 */
using System.Windows.Controls;

namespace DrariVo.ModelViews
{
    public class ModelView
    {
        public object SelectedExpander { get; set; }

        public ModelView()
        {
            IEJ6.jEJB.PE0K();
        }
    }
}
