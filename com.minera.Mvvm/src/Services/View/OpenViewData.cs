/*
 * Immutable bundle of a view type name, a data context and an object id, set once in the
 * constructor.
 */
namespace com.minera.Mvvm.Services.View
{
    public class OpenViewData
    {
        public readonly string ViewType;

        public readonly object DataContext;

        public readonly object ObjectId;

        public OpenViewData(string viewtype, object datacontext, object objectid)
        {
            ViewType = viewtype;
            DataContext = datacontext;
            ObjectId = objectid;
        }
    }
}
